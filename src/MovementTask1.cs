using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Uniform motion along X, integrated frame by frame from Time.deltaTime.
/// </summary>
public class MovementTask1 : MonoBehaviour
{
    public InputField speedInput; // Поле для ввода скорости
    public Button startButton;
    public Button pauseButton;
    public Text distanceText;
    public Text timeText;

    private float speed; // Скорость движения
    private float distance; // Пройденное расстояние
    private float elapsedTime; // Время движения

    private bool isMoving;

    void Start()
    {
        startButton.onClick.AddListener(StartMovement);
        pauseButton.onClick.AddListener(PauseMovement);
    }

    void Update()
    {
        if (isMoving)
        {
            // Движение шара вдоль оси X
            float moveAmount = speed * Time.deltaTime;
            // The step is added to the current position, so Pause followed by Start resumes from
            // where the ball stopped, and distance and time keep counting.
            transform.position += new Vector3(moveAmount, 0f, 0f);

            // Обновление информации о пройденном расстоянии и времени
            distance += Mathf.Abs(moveAmount);
            // Distance sums the absolute step, so with a negative speed it still grows.
            elapsedTime += Time.deltaTime;

            // Вывод информации в соответствующие поля
            distanceText.text = string.Format("{0:F2} м", distance);
            timeText.text = string.Format("{0:F2} сек", elapsedTime);
        }
    }

    // Метод для запуска движения
    public void StartMovement()
    {
        float inputSpeed;
        // On failed parsing, speed and motion state stay as they were and only an error is logged.
        // Start while moving just replaces the speed.
        if (float.TryParse(speedInput.text, out inputSpeed))
        {
            speed = inputSpeed;
            isMoving = true;
        }
        else
        {
            Debug.LogError("Введите корректное число в поле скорости!");
        }
    }

    // Метод для остановки движения
    public void PauseMovement()
    {
        isMoving = false;
    }
}
