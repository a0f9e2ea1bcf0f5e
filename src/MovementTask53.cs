/*
 * Moves the object along all three axes by constant-acceleration formulas and shows elapsed time,
 * velocity, position and path length in UI text. Start sets default speeds and accelerations,
 * takes the scene position as origin, and wires the input fields and buttons. Input fields
 * overwrite one axis parameter when editing ends; the start button records a start time and
 * enables motion; Update then recomputes everything each frame from the time since that start.
 * Pause only stops those updates, and the handlers and Update share state only through the private
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovementTask53 : MonoBehaviour
{
    public InputField speedXInputField;
    public InputField accelerationXInputField;
    public InputField speedYInputField;
    public InputField accelerationYInputField;
    public InputField speedZInputField;
    public InputField accelerationZInputField;
    public Text distanceXText;
    public Text distanceYText;
    public Text distanceZText;
    public Text timeText;
    public Text velocityXText;
    public Text velocityYText;
    public Text velocityZText;
    public Text xPositionText;
    public Text yPositionText;
    public Text zPositionText;
    public Button startButton;
    public Button pauseButton;

    private float initialSpeedX;
    private float accelerationX;
    private float initialSpeedY;
    private float accelerationY;
    private float initialSpeedZ;
    private float accelerationZ;
    /// <summary>
    /// Taken from the object's scene position at Start, so every Start press begins the motion
    /// there.
    /// </summary>
    private float initialX;
    private float initialY;
    private float initialZ;
    /// <summary>
    /// Time.time of the latest accepted start press; because elapsed time is measured from it, a
    /// start after a pause restarts the motion from the origin at zero time instead of resuming.
    /// </summary>
    private float startTime;
    private bool isMoving;
    /// <summary>
    /// Path length per axis, built from absolute per-frame changes, so it exceeds net displacement
    /// whenever that axis reverses direction.
    /// </summary>
    private float totalDistanceX;
    private float totalDistanceY;
    private float totalDistanceZ;
    /// <summary>
    /// Position from the previous frame, the base for the next frame's distance step.
    /// </summary>
    private float previousPositionX;
    private float previousPositionY;
    private float previousPositionZ;

    private void Start()
    {
        // Инициализация начальных значений
        initialSpeedX = 5f; // Пример начальной скорости по оси X
        accelerationX = 2f; // Пример ускорения по оси X
        initialSpeedY = 0f; // Пример начальной скорости по оси Y
        accelerationY = 0f; // Пример ускорения по оси Y
        initialSpeedZ = 0f; // Пример начальной скорости по оси Z
        accelerationZ = 0f; // Пример ускорения по оси Z

        initialX = transform.position.x;
        initialY = transform.position.y;
        initialZ = transform.position.z;
        previousPositionX = initialX;
        previousPositionY = initialY;
        previousPositionZ = initialZ;

        speedXInputField.onEndEdit.AddListener(OnSpeedXInputChanged);
        accelerationXInputField.onEndEdit.AddListener(OnAccelerationXInputChanged);
        speedYInputField.onEndEdit.AddListener(OnSpeedYInputChanged);
        accelerationYInputField.onEndEdit.AddListener(OnAccelerationYInputChanged);
        speedZInputField.onEndEdit.AddListener(OnSpeedZInputChanged);
        accelerationZInputField.onEndEdit.AddListener(OnAccelerationZInputChanged);

        startButton.onClick.AddListener(StartMovement);
        pauseButton.onClick.AddListener(PauseMovement);
    }

    private void Update()
    {
        if (isMoving)
        {
            float elapsedTime = Time.time - startTime;

            // Вычисление скорости
            float velocityX = initialSpeedX + accelerationX * elapsedTime;
            float velocityY = initialSpeedY + accelerationY * elapsedTime;
            float velocityZ = initialSpeedZ + accelerationZ * elapsedTime;

            // Вычисление положения
            float positionX = initialX + initialSpeedX * elapsedTime + 0.5f * accelerationX * elapsedTime * elapsedTime;
            float positionY = initialY + initialSpeedY * elapsedTime + 0.5f * accelerationY * elapsedTime * elapsedTime;
            float positionZ = initialZ + initialSpeedZ * elapsedTime + 0.5f * accelerationZ * elapsedTime * elapsedTime;

            // Вычисление пройденного пути
            totalDistanceX += Mathf.Abs(positionX - previousPositionX);
            totalDistanceY += Mathf.Abs(positionY - previousPositionY);
            totalDistanceZ += Mathf.Abs(positionZ - previousPositionZ);

            previousPositionX = positionX;
            previousPositionY = positionY;
            previousPositionZ = positionZ;

            // Обновление положения объекта
            transform.position = new Vector3(positionX, positionY, positionZ);

            // Отображение результатов
            distanceXText.text = totalDistanceX.ToString("F2") + " м";
            distanceYText.text = totalDistanceY.ToString("F2") + " м";
            distanceZText.text = totalDistanceZ.ToString("F2") + " м";
            timeText.text = elapsedTime.ToString("F2") + " сек";
            velocityXText.text = velocityX.ToString("F2") + " м/с";
            velocityYText.text = velocityY.ToString("F2") + " м/с";
            velocityZText.text = velocityZ.ToString("F2") + " м/с";
            xPositionText.text = positionX.ToString("F2");
            yPositionText.text = positionY.ToString("F2");
            zPositionText.text = positionZ.ToString("F2");
        }
    }

    /// <summary>
    /// An empty or unparsable entry leaves the value unchanged, and parsing follows the current
    /// culture's number format. Update reads the value every frame, so an edit during motion
    /// recomputes the whole path from startTime; the object jumps, and the jump is added to the
    /// distance.
    /// </summary>
    private void OnSpeedXInputChanged(string input)
    {
        if (float.TryParse(input, out float speedX))
        {
            initialSpeedX = speedX;
        }
    }

    private void OnAccelerationXInputChanged(string input)
    {
        if (float.TryParse(input, out float acceleration))
        {
            accelerationX = acceleration;
        }
    }

    private void OnSpeedYInputChanged(string input)
    {
        if (float.TryParse(input, out float speedY))
        {
            initialSpeedY = speedY;
        }
    }

    private void OnAccelerationYInputChanged(string input)
    {
        if (float.TryParse(input, out float acceleration))
        {
            accelerationY = acceleration;
        }
    }

    private void OnSpeedZInputChanged(string input)
    {
        if (float.TryParse(input, out float speedZ))
        {
            initialSpeedZ = speedZ;
        }
    }

    private void OnAccelerationZInputChanged(string input)
    {
        if (float.TryParse(input, out float acceleration))
        {
            accelerationZ = acceleration;
        }
    }


    private void StartMovement()
    {
        // Presses during motion are ignored, so startTime and the totals are not reset mid-run.
        if (!isMoving)
        {
            startTime = Time.time;
            isMoving = true;

            totalDistanceX = 0f;
            totalDistanceY = 0f;
            totalDistanceZ = 0f;

            previousPositionX = initialX;
            previousPositionY = initialY;
            previousPositionZ = initialZ;
        }
    }

    public void PauseMovement()
    {
        // Leaves startTime, the totals and the texts as they are; the next start press resets the
        // first two.
        isMoving = false;
    }
}
