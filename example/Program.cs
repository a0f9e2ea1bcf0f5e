// The example host: does the Unity engine's part for the scripts in src/. It builds the scene a
// Unity scene would hold, runs frames, and takes a user's clicks and typing as typed commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds one scene for its lifetime; every command goes through Execute, which finds the open task
/// panel and acts on the UI components that the constructor placed in that task's public fields.
/// </summary>
public class Host
{
    /// <summary>
    /// Index i of panels and tasks belongs to TaskNumbers[i]. Each number must match a MovementTask
    /// class, an InterfaceManager field named panelTask plus the number, and a ShowTask method, all
    /// found by name.
    /// </summary>
    private static readonly string[] TaskNumbers = { "1", "2", "3", "41", "42", "43", "51", "52", "53" };
    /// <summary>
    /// Seconds per frame: wait 1 runs 50 frames.
    /// </summary>
    private const float FrameTime = 0.02f;

    public readonly GameObject Ball;
    private readonly GameObject camera;
    private readonly GameObject mainMenu;
    private readonly InterfaceManager manager;
    private readonly GameObject[] panels = new GameObject[TaskNumbers.Length];
    private readonly Component[] tasks = new Component[TaskNumbers.Length];

    // ballPosition is where the scene places the ball before the first frame.
    public Host(Vector3 ballPosition = default)
    {
        // Engine keeps the scene in static state, so without this a second Host would see the
        // first one's objects and time.
        Engine.Reset();
        Ball = new GameObject("Ball");
        Ball.transform.position = ballPosition;
        Ball.AddComponent<Rigidbody>();
        mainMenu = new GameObject("MainMenu");
        manager = new GameObject("Canvas").AddComponent<InterfaceManager>();
        manager.ball = Ball;
        manager.MainMenu = mainMenu;
        for (int i = 0; i < TaskNumbers.Length; i++)
        {
            // Each panel holds one UI element for each InputField, Text and Button of its task.
            tasks[i] = Ball.AddComponent(Type.GetType("MovementTask" + TaskNumbers[i]));
            // Panels start hidden, so only MainMenu is active until a menu command.
            panels[i] = new GameObject("panelTask" + TaskNumbers[i]);
            panels[i].SetActive(false);
            foreach (FieldInfo field in UiFields(tasks[i]))
            {
                // Each public UI field of the task gets a new component on the panel, so the
                // commands can reach it by field name.
                field.SetValue(tasks[i], panels[i].AddComponent(field.FieldType));
            }
            typeof(InterfaceManager).GetField(panels[i].name).SetValue(manager, panels[i]);
        }
        camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0f, 5f, -10f);
        camera.AddComponent<FollowTarget>().target = Ball.transform;
        new GameObject("Grid").AddComponent<GridDrawer>();
        // This frame runs every behaviour's Start before the first command is read.
        Engine.Frame(FrameTime);
    }

    public static void Main()
    {
        var host = new Host();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            host.Execute(line, Console.Out);
        }
    }

    public void Execute(string line, TextWriter output)
    {
        // At most three words are taken, so the value typed into a field keeps any spaces after
        // the field name.
        string[] words = line.Trim().Split(' ', 3);
        int open = Array.FindIndex(panels, panel => panel.activeSelf);
        // Null when no task panel is open, when there is no second word, or when the task has no
        // public field of that name.
        FieldInfo field = open < 0 || words.Length < 2 ? null : tasks[open].GetType().GetField(words[1]);
        switch (words[0])
        {
            case "menu" when words.Length == 2 && TaskNumbers.Contains(words[1]):
                manager.GetType().GetMethod("ShowTask" + words[1]).Invoke(manager, null);
                break;
            case "back":
                manager.ReturnToMainMenu();
                break;
            // If a guard fails, matching falls on to the unguarded type and click cases below,
            // which report the error.
            case "type" when field?.FieldType == typeof(InputField):
                var input = (InputField)field.GetValue(tasks[open]);
                // With no value the field gets an empty string; onEndEdit then fires, as when
                // editing ends in Unity.
                input.text = words.Length == 3 ? words[2] : "";
                input.onEndEdit.Invoke(input.text);
                break;
            case "click" when field?.FieldType == typeof(Button):
                ((Button)field.GetValue(tasks[open])).onClick.Invoke();
                break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
                // Time is rounded to whole frames: 0.5 s gives 25, 0.01 s gives 0 because
                // Math.Round rounds 0.5 to even, and a negative time runs no frame.
                for (int frame = (int)Math.Round(seconds / FrameTime); frame > 0; frame--)
                {
                    Engine.Frame(FrameTime);
                }
                break;
            case "show":
                // MainMenu is listed before the panels; the line reads none when nothing is
                // active.
                string active = string.Join(", ", panels.Prepend(mainMenu).Where(o => o.activeSelf).Select(o => o.name));
                output.WriteLine("panel: " + (active == "" ? "none" : active));
                output.WriteLine("ball: " + Format(Ball.transform.position));
                output.WriteLine("camera: " + Format(camera.transform.position));
                // Only the open task's Text fields are printed, and none while no panel is open.
                foreach (FieldInfo text in open < 0 ? new FieldInfo[0] : UiFields(tasks[open]).Where(f => f.FieldType == typeof(Text)))
                {
                    output.WriteLine(text.Name + ": " + ((Text)text.GetValue(tasks[open])).text);
                }
                break;
            case "grid":
                Engine.DrawGizmos((from, to, color) => output.WriteLine("{0} - {1} colour {2:F2} {3:F2} {4:F2} {5:F2}",
                    Format(from), Format(to), color.r, color.g, color.b, color.a));
                break;
            case "type":
            case "click":
                output.WriteLine(open < 0 ? "no task panel is open" : "task " + TaskNumbers[open] + " has no such " + (words[0] == "type" ? "input field" : "button") + ": " + line);
                break;
            default:
                output.WriteLine("cannot carry out: " + line + " (commands: menu N, back, type FIELD VALUE, click FIELD, wait SECONDS, show, grid)");
                break;
        }
    }

    private static FieldInfo[] UiFields(Component task) =>
        task.GetType().GetFields().Where(f => f.FieldType == typeof(InputField) || f.FieldType == typeof(Text) || f.FieldType == typeof(Button)).ToArray();

    /// <summary>
    /// Uses two decimals in the current culture; the tests set the invariant culture so that
    /// points, not commas, appear.
    /// </summary>
    private static string Format(Vector3 v) => string.Format("({0:F2}, {1:F2}, {2:F2})", v.x, v.y, v.z);
}
