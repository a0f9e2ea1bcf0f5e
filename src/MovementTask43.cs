/*
 * Moves the object in the XY plane under constant acceleration on each axis. Each frame it is
 * placed by x = x0 + v0 t + a t²/2, with t taken from the Start press. It also sums path length
 * per axis from the frame-to-frame change in position, so reversing direction adds to the distance
 * instead of cancelling it. Initial speeds and accelerations come from four input fields. Start
 * coordinates come from the scene position at Start and have no input field.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovementTask43 : MonoBehaviour
{
    public InputField speedXInputField;
    public InputField accelerationXInputField;
    public InputField speedYInputField;
    public InputField accelerationYInputField;
    public Text distanceXText;
    public Text distanceYText;
    public Text timeText;
    public Text velocityXText;
    public Text velocityYText;
    public Text xPositionText;
    public Text yPositionText;

    public Button startButton;
    public Button pauseButton;

    // Параметры движения
    private float initialSpeedX;
    private float accelerationX; // Ускорение по X
    private float initialSpeedY;
    private float accelerationY; // Ускорение по Y
    private float initialX;
    private float initialY;
    private float startTime;

    private bool isMoving = false;

    // Общие переменные
    public float time = 10f;
    /// <summary>
    /// Running path lengths per axis. StartMovement resets them together with the previous
    /// positions, so the first frame measures from initialX and initialY.
    /// </summary>
    private float totalDistanceX;
    private float totalDistanceY;
    private float previousPositionX;
    private float previousPositionY;

    void Start()
    {
        initialSpeedX = 5f;
        accelerationX = 2f;
        initialSpeedY = 0f;
        accelerationY = 0f;
        // Motion starts from the ball's scene position.
        initialX = transform.position.x;
        initialY = transform.position.y;
        previousPositionX = initialX;
        previousPositionY = initialY;

        speedXInputField.onEndEdit.AddListener(OnSpeedXInputChanged);
        accelerationXInputField.onEndEdit.AddListener(OnAccelerationXInputChanged);
        speedYInputField.onEndEdit.AddListener(OnSpeedYInputChanged);
        accelerationYInputField.onEndEdit.AddListener(OnAccelerationYInputChanged);

        startButton.onClick.AddListener(StartMovement);
        pauseButton.onClick.AddListener(PauseMovement);
    }

    // Обработчики изменений входных полей
    void OnSpeedXInputChanged(string input)
    {
        // Unparsable text sets the value to 0. Update reads these fields directly, so a change
        // takes effect on the next frame even while moving.
        initialSpeedX = float.TryParse(input, out float result) ? result : 0f;
    }

    void OnAccelerationXInputChanged(string input)
    {
        accelerationX = float.TryParse(input, out float result) ? result : 0f;
    }

    void OnSpeedYInputChanged(string input)
    {
        initialSpeedY = float.TryParse(input, out float result) ? result : 0f;
    }

    void OnAccelerationYInputChanged(string input)
    {
        accelerationY = float.TryParse(input, out float result) ? result : 0f;
    }

    void StartMovement()
    {
        if (!isMoving)
        {
            startTime = Time.time;
            isMoving = true;
            totalDistanceX = 0f;
            totalDistanceY = 0f;
            // The previous positions are set to the start coordinates because Update recomputes
            // position from initialX and initialY, not from where a pause left the object.
            previousPositionX = initialX;
            previousPositionY = initialY;
        }
    }

    public void PauseMovement()
    {
        if (isMoving)
        {
            isMoving = false;
        }
    }

    void Update()
    {
        if (isMoving)
        {
            float elapsedTime = Time.time - startTime;

            // Расчёт текущих скоростей по X и Y
            float currentSpeedX = initialSpeedX + accelerationX * elapsedTime;
            float currentSpeedY = initialSpeedY + accelerationY * elapsedTime;

            // Расчёт текущих значений по X и Y
            float positionX = initialX + initialSpeedX * elapsedTime + 0.5f * accelerationX * elapsedTime * elapsedTime;
            float positionY = initialY + initialSpeedY * elapsedTime + 0.5f * accelerationY * elapsedTime * elapsedTime;

            // Пройденные пути
            totalDistanceX += Mathf.Abs(positionX - previousPositionX);
            totalDistanceY += Mathf.Abs(positionY - previousPositionY);
            previousPositionX = positionX;
            previousPositionY = positionY;

            transform.position = new Vector3(positionX, positionY, transform.position.z);

            // Обновление информации на экране
            distanceXText.text = totalDistanceX.ToString("F2") + " м";
            distanceYText.text = totalDistanceY.ToString("F2") + " м";
            timeText.text = elapsedTime.ToString("F2") + " сек";
            velocityXText.text = currentSpeedX.ToString("F2") + " м/с";
            velocityYText.text = currentSpeedY.ToString("F2") + " м/с";
            xPositionText.text = positionX.ToString("F2");
            yPositionText.text = positionY.ToString("F2");
        }
    }
}
