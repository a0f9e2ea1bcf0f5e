using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Motion along X with constant acceleration, computed in closed form from elapsed time.
/// </summary>
public class MovementTask3 : MonoBehaviour
{
    public InputField speedInputField;
    public InputField accelerationInputField;
    public Text distanceText;
    public Text timeText;
    public Text velocityText;
    public Text xPositionText;
    public Button startButton;
    public Button pauseButton;

    private float initialSpeed; // Начальная скорость по оси X
    private float acceleration; // Ускорение
    private float initialX; // Начальная координата по оси X
    private float startTime; // Время начала движения

    private bool isMoving; // Флаг для контроля движения
    public float time = 10f;
    private float totalDistance; // Общее пройденное расстояние
    private float previousPosition; // Предыдущая позиция

    private void Start()
    {
        initialSpeed = 5f;
        acceleration = -2f;
        // Motion starts from the ball's scene position; StartMovement sets previousPosition again.
        initialX = transform.position.x;
        previousPosition = initialX;

        speedInputField.onEndEdit.AddListener(OnSpeedInputChanged);
        accelerationInputField.onEndEdit.AddListener(OnAccelerationInputChanged);

        startButton.onClick.AddListener(StartMovement);
        pauseButton.onClick.AddListener(PauseMovement);
    }

    private void Update()
    {
        if (isMoving)
        {
            float elapsedTime = Time.time - startTime;
            float currentSpeed = initialSpeed + acceleration * elapsedTime;
            // Example: v0 = 5, a = -2, t = 3 give x = initialX + 15 - 9 = initialX + 6, speed -1.
            float positionX = initialX + initialSpeed * elapsedTime + 0.5f * acceleration * elapsedTime * elapsedTime;

            // Пройденное расстояние
            totalDistance += Mathf.Abs(positionX - previousPosition);
            // The path adds up per-frame changes of the coordinate, so after the turn at t = -v0 /
            // a = 2.5 s it keeps growing while x comes back. At t = 3 the path is 6.25 + 0.25 =
            // 6.5.
            previousPosition = positionX;

            transform.position = new Vector3(positionX, transform.position.y, transform.position.z);

            // Обновление информации на экране
            distanceText.text = totalDistance.ToString("F2") + " м";
            timeText.text = elapsedTime.ToString("F2") + " сек";
            velocityText.text = currentSpeed.ToString("F2") + " м/с";
            xPositionText.text = positionX.ToString("F2");
        }
    }

    private void OnSpeedInputChanged(string input)
    {
        // Empty or unparsable input sets the value to 0. It applies at once, even mid-motion.
        initialSpeed = float.TryParse(input, out float newSpeed) ? newSpeed : 0f;
    }

    private void OnAccelerationInputChanged(string input)
    {
        acceleration = float.TryParse(input, out float newAcceleration) ? newAcceleration : 0f;
    }

    private void StartMovement()
    {
        if (!isMoving)
        {
            startTime = Time.time;
            isMoving = true;
            // Reset only here, so Pause then Start restarts both the path and the clock from zero.
            totalDistance = 0f; // Сбросить общее пройденное расстояние при старте
            // Starting from initialX makes the first frame add only that frame's displacement.
            previousPosition = initialX;
        }
    }

    public void PauseMovement()
    {
        if (isMoving)
        {
            isMoving = false;
        }
    }
}
