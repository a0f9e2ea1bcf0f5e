/*
 * Switches the UI between a main menu and nine task panels. On return to the menu it also pauses
 * the movement tasks and puts the ball back at the origin. Start looks up one instance of each
 * task type and caches the ball's Rigidbody, so the return path depends on what Start found. Each
 * public Show method goes through HideAllPanels first and then enables a single panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InterfaceManager : MonoBehaviour
{
    public GameObject ball;
    /// <summary>
    /// Read once in Start from ball. It stays null when ball is unassigned or has no Rigidbody, and
    /// then ReturnToMainMenu resets only the transform.
    /// </summary>
    private Rigidbody ballRigidbody;

    public GameObject MainMenu;
    public GameObject panelTask1;
    public GameObject panelTask2;
    public GameObject panelTask3;
    public GameObject panelTask41;
    public GameObject panelTask42;
    public GameObject panelTask43;
    public GameObject panelTask51;
    public GameObject panelTask52;
    public GameObject panelTask53;

    /// <summary>
    /// Cached by Start. Each one is null when the scene held no such component at that moment, and
    /// StopAllMovements skips the nulls.
    /// </summary>
    private MovementTask1 movementTask1;
    private MovementTask2 movementTask2;
    private MovementTask3 movementTask3;
    private MovementTask41 movementTask41;
    private MovementTask42 movementTask42;
    private MovementTask43 movementTask43;
    private MovementTask51 movementTask51;
    private MovementTask52 movementTask52;
    private MovementTask53 movementTask53;

    void Start()
    {
        // FindObjectOfType returns one matching active component or null, so if a type has several
        // instances only one of them is tracked and paused.
        movementTask1 = FindObjectOfType<MovementTask1>();
        movementTask2 = FindObjectOfType<MovementTask2>();
        movementTask3 = FindObjectOfType<MovementTask3>();
        movementTask41 = FindObjectOfType<MovementTask41>();
        movementTask42 = FindObjectOfType<MovementTask42>();
        movementTask43 = FindObjectOfType<MovementTask43>();
        movementTask51 = FindObjectOfType<MovementTask51>();
        movementTask52 = FindObjectOfType<MovementTask52>();
        movementTask53 = FindObjectOfType<MovementTask53>();

        if (ball != null)
        {
            ballRigidbody = ball.GetComponent<Rigidbody>();
        }
    }

    /// <summary>
    /// Switching panels this way does not pause any task; only ReturnToMainMenu does that.
    /// </summary>
    public void ShowTask1()
    {
        HideAllPanels();
        panelTask1.SetActive(true);
    }

    public void ShowTask2()
    {
        HideAllPanels();
        panelTask2.SetActive(true);
    }

    public void ShowTask3()
    {
        HideAllPanels();
        panelTask3.SetActive(true);
    }

    public void ShowTask41()
    {
        HideAllPanels();
        panelTask41.SetActive(true);
    }

    public void ShowTask42()
    {
        HideAllPanels();
        panelTask42.SetActive(true);
    }

    public void ShowTask43()
    {
        HideAllPanels();
        panelTask43.SetActive(true);
    }

    public void ShowTask51()
    {
        HideAllPanels();
        panelTask51.SetActive(true);
    }

    public void ShowTask52()
    {
        HideAllPanels();
        panelTask52.SetActive(true);
    }

    public void ShowTask53()
    {
        HideAllPanels();
        panelTask53.SetActive(true);
    }

    /// <summary>
    /// Deactivates the main menu as well as all nine task panels. Every panel field must be
    /// assigned, because SetActive is called on each without a null check.
    /// </summary>
    private void HideAllPanels()
    {
        MainMenu.SetActive(false);
        panelTask1.SetActive(false);
        panelTask2.SetActive(false);
        panelTask3.SetActive(false);
        panelTask41.SetActive(false);
        panelTask42.SetActive(false);
        panelTask43.SetActive(false);
        panelTask51.SetActive(false);
        panelTask52.SetActive(false);
        panelTask53.SetActive(false);
    }

    public void ReturnToMainMenu()
    {
        // The menu has to be enabled after HideAllPanels, because that call deactivates it as
        // well.
        HideAllPanels();
        MainMenu.SetActive(true);
        // Stops every task before the ball is reset, so that none moves it afterwards.
        StopAllMovements();

        if (ball != null)
        {
            // The ball goes to the world origin with no rotation, whatever its position in the
            // scene was at start.
            ball.transform.position = Vector3.zero;
            ball.transform.rotation = Quaternion.identity;

            // Velocities are cleared only when the ball had a Rigidbody at Start; otherwise only
            // the transform is reset.
            if (ballRigidbody != null)
            {
                ballRigidbody.velocity = Vector3.zero;
                ballRigidbody.angularVelocity = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Each PauseMovement shown here only clears the task's moving flag. Speeds, start times and
    /// on-screen readouts keep their values until the task is started again.
    /// </summary>
    private void StopAllMovements()
    {
        if (movementTask1 != null)
        {
            movementTask1.PauseMovement();
        }
        if (movementTask2 != null)
        {
            movementTask2.PauseMovement();
        }
        if (movementTask3 != null)
        {
            movementTask3.PauseMovement();
        }
        if (movementTask41 != null)
        {
            movementTask41.PauseMovement();
        }
        if (movementTask42 != null)
        {
            movementTask42.PauseMovement();
        }
        if (movementTask43 != null)
        {
            movementTask43.PauseMovement();
        }
        if (movementTask51 != null)
        {
            movementTask51.PauseMovement();
        }
        if (movementTask52 != null)
        {
            movementTask52.PauseMovement();
        }
        if (movementTask53 != null)
        {
            movementTask53.PauseMovement();
        }
    }
}
