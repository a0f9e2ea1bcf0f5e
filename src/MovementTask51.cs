/*
 * Moves the object in 3D at constant velocity by adding speed * Time.deltaTime to its position
 * each frame, so motion continues from wherever the object currently is. StartMovement reads all
 * three speeds only when every field parses; otherwise it logs an error and changes nothing. On
 * success it also records the current position as the reference point and zeroes the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovementTask51 : MonoBehaviour
{
    public InputField speedInputX;
    public InputField speedInputY;
    public InputField speedInputZ;
    public Button startButton;
    public Button pauseButton;
    public Text distanceTextX;
    public Text distanceTextY;
    public Text distanceTextZ;
    public Text timeText;

    private float speedX;
    private float speedY;
    private float speedZ;
    private Vector3 startPosition;
    private float elapsedTime;

    private bool isMoving;

    void Start()
    {
        startButton.onClick.AddListener(StartMovement);
        pauseButton.onClick.AddListener(PauseMovement);

        // Запоминаем начальное положение шара
        startPosition = transform.position;
    }

    void Update()
    {
        if (isMoving)
        {
            // Расчет пройденного пути
            float deltaTime = Time.deltaTime;
            transform.position += new Vector3(speedX * deltaTime, speedY * deltaTime, speedZ * deltaTime);

            // Расчет пройденного пути по осям
            Vector3 distanceTraveled = transform.position - startPosition;
            distanceTextX.text = string.Format("{0:F2} м", Mathf.Abs(distanceTraveled.x));
            distanceTextY.text = string.Format("{0:F2} м", Mathf.Abs(distanceTraveled.y));
            distanceTextZ.text = string.Format("{0:F2} м", Mathf.Abs(distanceTraveled.z));

            // Обновление затраченного времени
            elapsedTime += deltaTime;
            timeText.text = string.Format("{0:F2} сек", elapsedTime);
        }
    }

    // Запуск движения
    public void StartMovement()
    {
        float inputSpeedX, inputSpeedY, inputSpeedZ;
        if (float.TryParse(speedInputX.text, out inputSpeedX) &&
            float.TryParse(speedInputY.text, out inputSpeedY) &&
            float.TryParse(speedInputZ.text, out inputSpeedZ))
        {
            // Устанавливаем скорости
            speedX = inputSpeedX;
            speedY = inputSpeedY;
            speedZ = inputSpeedZ;

            // Запоминаем начальное положение
            startPosition = transform.position;

            // Сброс времени
            elapsedTime = 0f;

            // Запуск движения
            isMoving = true;
        }
        else
        {
            Debug.LogError("Введите корректные числа в поля скорости!");
        }
    }

    public void PauseMovement()
    {
        isMoving = false;
    }
}
