/*
 * Moves the object along X at a constant speed. Each frame its position is rebuilt as initialX +
 * speed * t, where t is the time since Start was pressed, instead of summing per-frame steps.
 * Speed defaults to 5 and the start X to the scene X. The input fields overwrite both on end of
 * edit, and text that fails to parse sets the value to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovementTask2 : MonoBehaviour
{
    public InputField speedInputField;
    public InputField xPositionInputField;
    public Text distanceText;
    public Text timeText;
    public Text xPositionText;
    public Button startButton;
    public Button pauseButton;

    private float speed; // Начальная скорость по оси X
    private float initialX; // Начальная координата по оси X
    private float startTime; // Время начала движения
    private bool isMoving; // Флаг для контроля движения

    void Start()
    {
        speed = 5f;
        initialX = transform.position.x;

        speedInputField.onEndEdit.AddListener(OnSpeedInputChanged);
        xPositionInputField.onEndEdit.AddListener(OnXPositionInputChanged);

        startButton.onClick.AddListener(StartMovement);
        pauseButton.onClick.AddListener(PauseMovement);
    }

    void Update()
    {
        if (isMoving)
        {
            // Position is rebuilt from initialX every frame. So a Start press after a pause sets a
            // new startTime and the object jumps back to initialX. Example: speed 2 and t = 3 give
            // X = initialX + 6.
            float elapsedTime = Time.time - startTime;
            float distance = speed * elapsedTime;
            transform.position = new Vector3(initialX + distance, transform.position.y, transform.position.z);

            // Обновление информации на экране
            distanceText.text = string.Format("{0:F2} м", Mathf.Abs(distance));
            timeText.text = string.Format("{0:F2} сек", elapsedTime);
        }

        // Отображение координаты мяча по оси X
        xPositionText.text = transform.position.x.ToString("F2");
    }

    void OnSpeedInputChanged(string input)
    {
        speed = float.TryParse(input, out float newSpeed) ? newSpeed : 0f;
    }

    void OnXPositionInputChanged(string input)
    {
        initialX = float.TryParse(input, out float newInitialX) ? newInitialX : 0f;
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
