/*
 * Moves the object in 3D at constant velocity. Each frame its position is set to the start
 * coordinates plus speed times the time since Start was pressed. Speeds default to 5 on every axis
 * and start coordinates to the scene position. Six input fields replace them on end of edit, and
 * unparsable text gives 0. The coordinate readouts show absolute values of the position and
 * refresh every frame, whether or not the object is moving.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovementTask52 : MonoBehaviour
{
    public InputField speedInputFieldX;
    public InputField speedInputFieldY;
    public InputField speedInputFieldZ;
    public InputField xPositionInputField;
    public InputField yPositionInputField;
    public InputField zPositionInputField;
    public Text distanceTextX;
    public Text distanceTextY;
    public Text distanceTextZ;
    public Text timeText;
    public Text xPositionText;
    public Text yPositionText;
    public Text zPositionText;
    public Button startButton;
    public Button pauseButton;

    private float speedX; // Скорость по оси X
    private float speedY; // Скорость по оси Y
    private float speedZ; // Скорость по оси Z
    private float initialX; // Начальная координата по оси X
    private float initialY; // Начальная координата по оси Y
    private float initialZ; // Начальная координата по оси Z
    private float startTime; // Время начала движения
    private bool isMoving; // Флаг для контроля движения
    public float time = 10f;

    void Start()
    {
        // Инициализация скорости
        speedX = 5f;
        speedY = 5f;
        speedZ = 5f;

        initialX = transform.position.x;
        initialY = transform.position.y;
        initialZ = transform.position.z;

        speedInputFieldX.onEndEdit.AddListener(OnSpeedInputChangedX);
        speedInputFieldY.onEndEdit.AddListener(OnSpeedInputChangedY);
        speedInputFieldZ.onEndEdit.AddListener(OnSpeedInputChangedZ);
        xPositionInputField.onEndEdit.AddListener(OnXPositionInputChanged);
        yPositionInputField.onEndEdit.AddListener(OnYPositionInputChanged);
        zPositionInputField.onEndEdit.AddListener(OnZPositionInputChanged);

        startButton.onClick.AddListener(StartMovement);
        pauseButton.onClick.AddListener(PauseMovement);
    }

    void Update()
    {
        if (isMoving)
        {
            // Example: speeds (2, -1, 0), t = 3 and start (0, 0, 0) place the object at (6, -3,
            // 0). The distance readouts show 6.00, 3.00 and 0.00 m, and the coordinate readouts
            // show 6.00, 3.00 and 0.00.
            float elapsedTime = Time.time - startTime;
            float distanceX = Mathf.Abs(speedX * elapsedTime);
            float distanceY = Mathf.Abs(speedY * elapsedTime);
            float distanceZ = Mathf.Abs(speedZ * elapsedTime);
            // An unparsable start field gives a start coordinate of 0. This line applies it on the
            // next moving frame.
            transform.position = new Vector3(initialX + speedX * elapsedTime,
                                             initialY + speedY * elapsedTime,
                                             initialZ + speedZ * elapsedTime);

            // Обновление информации на экране с модулем
            distanceTextX.text = string.Format("{0:F2} м", distanceX);
            distanceTextY.text = string.Format("{0:F2} м", distanceY);
            distanceTextZ.text = string.Format("{0:F2} м", distanceZ);
            timeText.text = string.Format("{0:F2} сек", elapsedTime);
        }

        // Отображение координат мяча с модулем
        xPositionText.text = string.Format("{0:F2}", Mathf.Abs(transform.position.x));
        yPositionText.text = string.Format("{0:F2}", Mathf.Abs(transform.position.y));
        zPositionText.text = string.Format("{0:F2}", Mathf.Abs(transform.position.z));
    }

    void OnSpeedInputChangedX(string input)
    {
        speedX = float.TryParse(input, out float newSpeedX) ? newSpeedX : 0f;
    }

    void OnSpeedInputChangedY(string input)
    {
        speedY = float.TryParse(input, out float newSpeedY) ? newSpeedY : 0f;
    }

    void OnSpeedInputChangedZ(string input)
    {
        speedZ = float.TryParse(input, out float newSpeedZ) ? newSpeedZ : 0f;
    }

    void OnXPositionInputChanged(string input)
    {
        initialX = float.TryParse(input, out float newInitialX) ? newInitialX : 0f;
    }

    void OnYPositionInputChanged(string input)
    {
        initialY = float.TryParse(input, out float newInitialY) ? newInitialY : 0f;
    }

    void OnZPositionInputChanged(string input)
    {
        initialZ = float.TryParse(input, out float newInitialZ) ? newInitialZ : 0f;
    }

    void StartMovement()
    {
        // A Start press while moving is ignored, so startTime is not reset. After a pause, a new
        // press restarts t from zero and the object jumps back to the start coordinates.
        if (!isMoving)
        {
            startTime = Time.time;
            isMoving = true;
        }
    }

    public void PauseMovement()
    {
        // The check only skips a redundant write; the flag ends up false either way.
        if (isMoving)
        {
            isMoving = false;
        }
    }
}
