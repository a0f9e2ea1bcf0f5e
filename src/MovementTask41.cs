using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Uniform motion in the XY plane, integrated from Time.deltaTime; Z is untouched.
/// </summary>
public class MovementTask41 : MonoBehaviour
{
    public InputField speedInputX; // Поле для ввода скорости по X
    public InputField speedInputY; // Поле для ввода скорости по Y
    public Button startButton;
    public Button pauseButton;
    public Text distanceTextX;
    public Text distanceTextY;
    public Text timeText;

    private float speedX; // Скорость движения по X
    private float speedY; // Скорость движения по Y
    private float distanceX; // Пройденное расстояние по X
    private float distanceY; // Пройденное расстояние по Y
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
            // Движение шара по X и Y
            float moveAmountX = speedX * Time.deltaTime;
            float moveAmountY = speedY * Time.deltaTime;
            // Added to the current position, so a resume after Pause continues from where the ball
            // stopped.
            transform.position += new Vector3(moveAmountX, moveAmountY, 0f);

            // Обновление информации о пройденном расстоянии и времени
            distanceX += Mathf.Abs(moveAmountX);
            // Distances are counted per axis as absolute sums, not as the length of the diagonal
            // path.
            distanceY += Mathf.Abs(moveAmountY);
            elapsedTime += Time.deltaTime;

            // Вывод информации в соответствующие поля
            distanceTextX.text = string.Format("{0:F2} м", distanceX);
            distanceTextY.text = string.Format("{0:F2} м", distanceY);
            timeText.text = string.Format("{0:F2} сек", elapsedTime);
        }
    }

    // Метод для запуска движения
    public void StartMovement()
    {
        float inputSpeedX, inputSpeedY;
        // Both fields must parse. If only one does, neither speed changes and nothing starts.
        if (float.TryParse(speedInputX.text, out inputSpeedX) && float.TryParse(speedInputY.text, out inputSpeedY))
        {
            speedX = inputSpeedX;
            speedY = inputSpeedY;
            isMoving = true;
        }
        else
        {
            Debug.LogError("Введите корректные числа в поля скорости!");
        }
    }

    // Метод для остановки движения
    public void PauseMovement()
    {
        isMoving = false;
    }
}
