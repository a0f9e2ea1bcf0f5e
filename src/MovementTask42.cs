/*
 * Moves the object in the XY plane at constant velocity and keeps its Z. Each frame it is placed
 * at (initialX + speedX * t, initialY + speedY * t), with t measured from the Start press. Speeds
 * default to 5 and start coordinates to the scene position. Four input fields overwrite them on
 * end of edit, and unparsable text gives 0. Pause only stops these updates; Start after a pause
 * restarts t from zero at the start coordinates.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovementTask42 : MonoBehaviour
{
    public InputField speedInputFieldX;
    public InputField speedInputFieldY;
    public InputField xPositionInputField;
    public InputField yPositionInputField;
    public Text distanceTextX;
    public Text distanceTextY;
    public Text timeText;
    public Text xPositionText;
    public Text yPositionText;
    public Button startButton;
    public Button pauseButton;

    private float speedX; // Начальная скорость по оси X
    private float speedY; // Начальная скорость по оси Y
    private float initialX; // Начальная координата по оси X
    private float initialY; // Начальная координата по оси Y
    private float startTime; // Время начала движения
    private bool isMoving; // Флаг для контроля движения
    public float time = 10f;

    void Start()
    {
        speedX = 5f; // Инициализация скорости по X
        speedY = 5f; // Инициализация скорости по Y
        initialX = transform.position.x;
        initialY = transform.position.y;

        speedInputFieldX.onEndEdit.AddListener(OnSpeedInputChangedX);
        speedInputFieldY.onEndEdit.AddListener(OnSpeedInputChangedY);
        xPositionInputField.onEndEdit.AddListener(OnXPositionInputChanged);
        yPositionInputField.onEndEdit.AddListener(OnYPositionInputChanged);

        startButton.onClick.AddListener(StartMovement);
        pauseButton.onClick.AddListener(PauseMovement);
    }

    void Update()
    {
        // When not moving, only the coordinate readouts below are refreshed each frame.
        if (isMoving)
        {
            // Example: speedX = 5, speedY = -2 and t = 2 put the object at initialX + 10, initialY
            // - 4. The readouts show 10.00 m and 4.00 m, because they are absolute displacements
            // from the start point, not accumulated path.
            float elapsedTime = Time.time - startTime;
            float distanceX = speedX * elapsedTime;
            float distanceY = speedY * elapsedTime;
            transform.position = new Vector3(initialX + distanceX, initialY + distanceY, transform.position.z);

            // Обновление информации на экране
            distanceTextX.text = Mathf.Abs(distanceX).ToString("F2") + " м";
            distanceTextY.text = Mathf.Abs(distanceY).ToString("F2") + " м";
            timeText.text = elapsedTime.ToString("F2") + " сек";
        }

        // Отображение координат мяча
        xPositionText.text = transform.position.x.ToString("F2");
        yPositionText.text = transform.position.y.ToString("F2");
    }

    void OnSpeedInputChangedX(string input)
    {
        speedX = float.TryParse(input, out float newSpeedX) ? newSpeedX : 0f;
    }

    void OnSpeedInputChangedY(string input)
    {
        speedY = float.TryParse(input, out float newSpeedY) ? newSpeedY : 0f;
    }

    void OnXPositionInputChanged(string input)
    {
        // A start coordinate changed while moving takes effect on the next frame, so the object
        // shifts by the difference.
        initialX = float.TryParse(input, out float newInitialX) ? newInitialX : 0f;
    }

    void OnYPositionInputChanged(string input)
    {
        initialY = float.TryParse(input, out float newInitialY) ? newInitialY : 0f;
    }

    void StartMovement()
    {
        if (!isMoving)
        {
            startTime = Time.time;
            isMoving = true;
        }
    }

    public void PauseMovement()
    {
        isMoving = false;
    }
}
