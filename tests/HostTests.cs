/*
 * Each test gets a new HostTests instance from xUnit and so a new Host, whose constructor resets
 * the static Engine scene; because that scene is shared, tests must not run in parallel. Run sends
 * each command to Execute and collects what it prints. show prints the panel line, then the ball
 * line, then the camera line, then the open task's texts, and the tests index into that order.
 * Expected numbers follow from the typed values, the 0.02 s frame and the elapsed wait.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example host's scene through its typed commands, as a user would.
public class HostTests
{
    /// <summary>
    /// Not readonly: a test may replace it before Run to start the ball elsewhere.
    /// </summary>
    private Host host = new Host();

    private string[] Run(params string[] lines)
    {
        // Makes float parsing in type and wait, and the F2 formatting, use a point rather than a
        // comma.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var output = new StringWriter();
        // A '|' inside one argument separates commands, so a single InlineData string can type
        // into several fields.
        foreach (string line in lines.SelectMany(l => l.Split('|', StringSplitOptions.RemoveEmptyEntries)))
        {
            host.Execute(line, output);
        }
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void MenuOpensOnlyThatPanel()
    {
        // Opening 42 after 1 must leave only panelTask42 active, so the first show line names that
        // panel alone.
        Assert.Equal("panel: panelTask42", Run("menu 1", "menu 42", "show")[0]);
    }

    [Fact]
    public void BackShowsTheMenuAndPutsTheBallAtTheOrigin()
    {
        string[] shown = Run("menu 1", "type speedInput 2", "click startButton", "wait 1", "back", "show");
        Assert.Equal(new[] { "panel: MainMenu", "ball: (0.00, 0.00, 0.00)" }, shown.Take(2));
    }

    [Theory]
    [InlineData("1", "type speedInput 2.5", "ball: (5.00, 0.00, 0.00)|distanceText: 5.00 м|timeText: 2.00 сек")]
    [InlineData("2", "type speedInputField 3|type xPositionInputField 1",
        "ball: (7.00, 0.00, 0.00)|distanceText: 6.00 м|timeText: 2.00 сек|xPositionText: 7.00")]
    [InlineData("3", "type speedInputField 5|type accelerationInputField -2",
        "ball: (6.00, 0.00, 0.00)|distanceText: 6.00 м|timeText: 2.00 сек|velocityText: 1.00 м/с|xPositionText: 6.00")]
    [InlineData("41", "type speedInputX 1|type speedInputY -2",
        "ball: (2.00, -4.00, 0.00)|distanceTextX: 2.00 м|distanceTextY: 4.00 м|timeText: 2.00 сек")]
    [InlineData("42", "type speedInputFieldX 1|type speedInputFieldY 2|type xPositionInputField 1|type yPositionInputField -1",
        "ball: (3.00, 3.00, 0.00)|distanceTextX: 2.00 м|distanceTextY: 4.00 м|timeText: 2.00 сек|xPositionText: 3.00|yPositionText: 3.00")]
    [InlineData("43", "type speedXInputField 1|type accelerationXInputField 2|type speedYInputField 0|type accelerationYInputField -1",
        "ball: (6.00, -2.00, 0.00)|distanceXText: 6.00 м|distanceYText: 2.00 м|timeText: 2.00 сек|velocityXText: 5.00 м/с|velocityYText: -2.00 м/с|xPositionText: 6.00|yPositionText: -2.00")]
    [InlineData("51", "type speedInputX 1|type speedInputY 2|type speedInputZ -3",
        "ball: (2.00, 4.00, -6.00)|distanceTextX: 2.00 м|distanceTextY: 4.00 м|distanceTextZ: 6.00 м|timeText: 2.00 сек")]
    [InlineData("52", "type speedInputFieldX 1|type speedInputFieldY 2|type speedInputFieldZ 3|type zPositionInputField -10",
        "ball: (2.00, 4.00, -4.00)|distanceTextX: 2.00 м|distanceTextY: 4.00 м|distanceTextZ: 6.00 м|timeText: 2.00 сек|xPositionText: 2.00|yPositionText: 4.00|zPositionText: 4.00")]
    [InlineData("53", "type speedXInputField 1|type accelerationXInputField 0|type accelerationYInputField 2|type speedZInputField -1",
        "ball: (2.00, 4.00, -2.00)|distanceXText: 2.00 м|distanceYText: 4.00 м|distanceZText: 2.00 м|timeText: 2.00 сек|velocityXText: 1.00 м/с|velocityYText: 4.00 м/с|velocityZText: -1.00 м/с|xPositionText: 2.00|yPositionText: 4.00|zPositionText: -2.00")]
    public void EachTaskMovesTheBallFromTypedNumbersAndShowsItsTexts(string task, string typing, string expected)
    {
        // For example, task 3 with speed 5 and acceleration -2 for 2 s gives x = 5·2 − 0.5·2·4 = 6
        // and velocity 5 − 2·2 = 1.
        string[] shown = Run("menu " + task, typing, "click startButton", "wait 2", "show");
        // Except ignores order and extra lines; the test passes when every expected line was
        // printed.
        Assert.Empty(expected.Split('|').Except(shown));
    }

    [Theory]
    [InlineData("3", "ball: (5.00, 2.00, 3.00)")]
    [InlineData("43", "ball: (7.00, 2.00, 3.00)")]
    [InlineData("53", "ball: (7.00, 2.00, 3.00)")]
    public void AcceleratedTasksStartFromTheBallsScenePosition(string task, string ball)
    {
        host = new Host(new Vector3(1f, 2f, 3f));
        // Index 1 is the ball line; keeping y 2 and z 3 shows the motion starts from the scene
        // position rather than the origin.
        Assert.Equal(ball, Run("menu " + task, "click startButton", "wait 1", "show")[1]);
    }

    [Fact]
    public void CameraKeepsItsOffsetFromTheMovingBall()
    {
        string[] shown = Run("menu 51", "type speedInputX 1|type speedInputY 2|type speedInputZ 3", "click startButton", "wait 1", "show");
        // The camera starts at (0, 5, -10) and the ball moves by (1, 2, 3) in 1 s, so the camera
        // ends at the sum.
        Assert.Equal("camera: (1.00, 7.00, -7.00)", shown[2]);
    }

    [Fact]
    public void GridDrawsElevenLinesEachWayInGray()
    {
        string[] lines = Run("grid");
        Assert.Equal(22, lines.Length);
        Assert.All(lines, line => Assert.EndsWith(" colour 0.50 0.50 0.50 1.00", line));
        // The pair of lines for step 10 comes last: the x = 10 line is at index 20 and the z = 10
        // line at index 21.
        Assert.StartsWith("(10.00, 0.00, 0.00) - (10.00, 0.00, 10.00)", lines[20]);
        Assert.StartsWith("(0.00, 0.00, 10.00) - (10.00, 0.00, 10.00)", lines[21]);
    }

    [Theory]
    [InlineData("1", "type speedInput 1")]
    [InlineData("2", "")]
    [InlineData("3", "")]
    [InlineData("41", "type speedInputX 1|type speedInputY 1")]
    [InlineData("42", "")]
    [InlineData("43", "")]
    [InlineData("51", "type speedInputX 1|type speedInputY 1|type speedInputZ 1")]
    [InlineData("52", "")]
    [InlineData("53", "")]
    public void BackDuringMotionStopsTheTask(string task, string typing)
    {
        // Position texts of 2, 42 and 52 follow the ball even when stopped, so they are left out.
        Func<string[], string[]> texts = shown => shown.Skip(3).Where(line => !line.Contains("PositionText")).ToArray();
        string[] before = texts(Run("menu " + task, typing, "click startButton", "wait 1", "show"));
        // The first show has no texts because no panel is open, so after.Skip(3) starts at the
        // second show, and texts then skips its three fixed lines.
        string[] after = Run("back", "wait 1", "show", "menu " + task, "show");
        // after[1] is the ball line of the show printed while only the menu is open.
        Assert.Equal("ball: (0.00, 0.00, 0.00)", after[1]);
        Assert.Equal(before, texts(after.Skip(3).ToArray()));
    }

    [Fact]
    public void BackClearsTheBallsVelocities()
    {
        var rigidbody = host.Ball.GetComponent<Rigidbody>();
        rigidbody.velocity = new Vector3(1f, 2f, 3f);
        rigidbody.angularVelocity = new Vector3(4f, 5f, 6f);
        // The velocities are set directly, and back alone must zero all six.
        Run("menu 1", "back");
        Assert.Equal(new float[6], new[] { rigidbody.velocity.x, rigidbody.velocity.y, rigidbody.velocity.z,
            rigidbody.angularVelocity.x, rigidbody.angularVelocity.y, rigidbody.angularVelocity.z });
    }

    [Theory]
    [InlineData("1", "type speedInput abc")]
    [InlineData("41", "type speedInputX 1|type speedInputY x1")]
    [InlineData("51", "type speedInputX 1|type speedInputY 1|type speedInputZ")]
    public void UnparsableSpeedLogsTheErrorAndNothingMoves(string task, string typing)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // Debug.LogError writes to Console here, so Console.Out is swapped to catch it; finally
        // restores it even when the assertion fails.
        Console.SetOut(log);
        try
        {
            // Run writes to its own StringWriter, so only the log reaches the swapped Console.
            Assert.Contains("ball: (0.00, 0.00, 0.00)", Run("menu " + task, typing, "click startButton", "wait 1", "show"));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.StartsWith("Введите корректн", log.ToString());
    }

    [Theory]
    [InlineData("2", "speedInputField", "ball: (0.00, 0.00, 0.00)")]
    [InlineData("3", "accelerationInputField", "ball: (5.00, 0.00, 0.00)")]
    [InlineData("42", "speedInputFieldX", "ball: (0.00, 5.00, 0.00)")]
    [InlineData("43", "accelerationXInputField", "ball: (5.00, 0.00, 0.00)")]
    [InlineData("52", "zPositionInputField", "ball: (5.00, 5.00, 5.00)")]
    [InlineData("53", "speedXInputField", "ball: (6.00, 0.00, 0.00)")]
    public void EmptyFieldIsZeroButLeavesTheOldValueInTask53(string task, string field, string ball)
    {
        // A type command with no value sets an empty string and fires onEndEdit before the start
        // click.
        Assert.Contains(ball, Run("menu " + task, "type " + field, "click startButton", "wait 1", "show"));
    }

    [Theory]
    [InlineData("1", "type speedInput 1", "ball: (2.00, 0.00, 0.00)")]
    [InlineData("41", "type speedInputX 1|type speedInputY 1", "ball: (2.00, 2.00, 0.00)")]
    [InlineData("51", "type speedInputX 1|type speedInputY 1|type speedInputZ 1", "ball: (2.00, 2.00, 2.00)")]
    [InlineData("2", "", "ball: (5.00, 0.00, 0.00)")]
    [InlineData("3", "", "ball: (4.00, 0.00, 0.00)")]
    [InlineData("42", "", "ball: (5.00, 5.00, 0.00)")]
    [InlineData("43", "", "ball: (6.00, 0.00, 0.00)")]
    [InlineData("52", "", "ball: (5.00, 5.00, 5.00)")]
    [InlineData("53", "", "ball: (6.00, 0.00, 0.00)")]
    public void PauseThenStartResumesIn1And41And51AndRestartsInTheOthers(string task, string typing, string ball)
    {
        // For task 1, speed 1 with 1 s moving, 1 s paused and 1 s moving again gives x = 2.
        Assert.Contains(ball, Run("menu " + task, typing, "click startButton", "wait 1", "click pauseButton", "wait 1",
            "click startButton", "wait 1", "show"));
    }

    [Fact]
    public void PathOfTask3KeepsGrowingAfterTheTurn()
    {
        // With speed 5 and acceleration -2 the ball turns at t = 2.5 s and x = 6.25, then goes
        // back 0.25 m by 3 s, so the path is 6.50 m while the position is 6.00.
        string[] shown = Run("menu 3", "type speedInputField 5|type accelerationInputField -2", "click startButton", "wait 3", "show");
        // Skip(3) leaves exactly the task's texts, in the order that reflection lists its Text
        // fields.
        Assert.Equal(new[] { "distanceText: 6.50 м", "timeText: 3.00 сек", "velocityText: -1.00 м/с", "xPositionText: 6.00" }, shown.Skip(3));
    }
}
