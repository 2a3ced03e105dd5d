/*
 * Each case loads a level from the menu, feeds semicolon-separated commands to Host.Do one at a
 * time, and checks that every expected fragment appears in what the last command printed followed
 * by its status line. Play routes Console output into a StringWriter and calls Host.Start, which
 * reloads the menu and so rebuilds the scene's objects, before the level is clicked open.
 */
using System;
using System.IO;
using Xunit;

// The jobs of ../shared/JOBS.md typed into the start. One class: the engine state is static, as in Unity.
public class JobTests
{
    // What the last command printed and the status line after it.
    static string Play(string level, string commands)
    {
        var printed = new StringWriter();
        Console.SetOut(printed);
        Host.Start();
        var status = "";
        // The first command opens the level through the menu's LoadScene, e.g. "click Menu
        // LoadScene Level2".
        foreach (var line in ("click Menu LoadScene " + level + ";" + commands).Split(';', StringSplitOptions.RemoveEmptyEntries))
        {
            // Clearing before each command keeps only the last command's printed lines, such as
            // the ad lines shown on a restart.
            printed.GetStringBuilder().Clear();
            status = Host.Do(line);
        }
        return printed + status + "\n";
    }

    /// <summary>
    /// Each row gives the level, the commands and then any number of fragments, gathered by params.
    /// </summary>
    [Theory]
    [InlineData("Level1", "", "ad 1 shown\nad 1 shown\nLevel1 | time x1 |", "block kinematic\n")]
    [InlineData("Level1", "move Camera 0 0 0 20 0 0;run 2;click Bus Rotate 2;run 1", "bus (30.33, 0, 132.3) (0, 88.2, 0) | camera (30.33, 0, 132.3) (20, 72.09, 0)")]
    [InlineData("Level1", "click Bus Rotate -1;run 1;click Bus Rotate -1;run 1", "bus (-52.94, 0, 79.81) (0, 315, 0)")]
    [InlineData("Level1", "move Bus 0 0 0 30 0 0;run 0.02", "(30, 0, 0) |")]
    [InlineData("Level1", "key Space;run 0.02;run 0.02", "force (0, 1000, 0)")]
    [InlineData("Level1", "move Bus 0 3 0;run 3.2", "SCORE 75 | panels: MoveButtons | bus (0, 3, 0)")]
    [InlineData("Level1", "run 0.02;hit Wall;hit Wall;run 0.02", "SCORE 100 | panels: MoveButtons | bus (0, 0, 0)", "force (-0, 2000, -2000) torque (0, 2000, 0) | wall Untagged")]
    [InlineData("Level1", "run 0.02;hit Jumper;run 0.02", "bus (0, 0, 0)")]
    [InlineData("Level1", "run 0.02;move Bus 0 3 0;run 0.1;hit Finish;run 0.02", "bus (0, 3, 2)")]
    [InlineData("Level1", "move Bus 0 3 0 30 0 0;run 0.1;hit Finish;run 0.02", "bus (0, 3, 0) (30, 0, 0)")]
    [InlineData("Level1", "hit Wall;move Bus 0 -6 0;run 0.1", "SCORE 100 | panels: RestartTable |")]
    [InlineData("Level1", "hit Wall;move Bus 0 -6 0;run 0.1;click Manager Restart", "ad 1 shown\nad 1 shown\nLevel1 | time x1 |  | panels: MoveButtons | bus (0, 0, 0)")]
    [InlineData("Level1", "move Bus 0 3 0;run 420", "time x0 | SCORE 10000 | panels: MoveButtons, WinTable")]
    [InlineData("Level2", "run 100.02", "time x0 | Time -0 sec | panels: MoveButtons, WinTable")]
    [InlineData("Level2", "move Bus 0 -6 0;run 100.02", "Time 100 sec | panels: RestartTable |")]
    [InlineData("Level2", "run 100.02;click Manager Menu", "ad 1 shown\nads initialized: YOUR_APPODEAL_APP_KEY, types 129\nad 1 shown\nMenu | time x1")]
    [InlineData("Level1", "hit Block;run 2.9", "SCORE 0 |", "block falling\n")]
    [InlineData("Level1", "hit Block;run 3.1", "block falling, hidden")]
    public void Job(string level, string commands, params string[] seen)
    {
        var shown = Play(level, commands);
        // Fragments are checked separately, so their order in the output is not tested.
        foreach (var part in seen)
            Assert.Contains(part, shown);
    }
}
