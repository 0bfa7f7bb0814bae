/*
 * Drives the game without a screen through Program's static helpers. Act traces a ring or stroke,
 * Press and Release feed raw pointer points, and Start restarts the example. Assertions read the
 * scene name, UI text, the console log and PlayerPrefs. xUnit builds a new GameTests for each
 * test, so the constructor resets the folder, log and level every time. Attack and Line wrap the
 * card-then-trace sequence and the LineRenderer readout.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Each test is a fresh start of the example in a folder of its own, so PlayerPrefs' file is its own.
public class GameTests
{
    private const string StartRing = "330,350 470,350 470,490 330,490";
    private const string CardRing = "30,50 170,50 170,190 30,190";
    private const string Square = "280,180 400,180 520,180 520,300 520,420 400,420 280,420 280,300";
    private const string Diamond = "400,420 460,360 520,300 460,240 400,180 340,240 280,300 340,360";
    private readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        // Console output goes into log, so tests can check the combat messages with Contains.
        Console.SetOut(log);
        // gameLevel is static and outlives a test, so it is reset before Start and every test
        // begins at -1.
        CombatAI.gameLevel = -1;
        Program.Start();
    }

    private static string Scene => SceneManager.GetActiveScene().name;

    // Rings the card, then traces: the accuracy text.
    private static string Attack(string trace)
    {
        Program.Act(CardRing);
        Program.Act(trace);
        return Program.accuracyText.text;
    }

    private static string Line()
    {
        LineRenderer line = MouseDrawing.Instance.GetLine();
        // Rounding to two decimals lets 0.8333 compare as 0.83.
        return string.Join(" ", Enumerable.Range(0, line.positionCount).Select(i => Math.Round(line.GetPosition(i).x, 2) + "," + Math.Round(line.GetPosition(i).y, 2)));
    }

    [Fact]
    public void StrokeIsRecordedPointByPointAndTouchOverridesTheMouse()
    {
        Program.Press(new[] { "100,300", "102,300", "130,350" }, false);
        // The expected values fit x=(px-400)/60 and y=(py-300)/60, so 130,350 gives -4.5,0.83; the
        // 2 px step to 102,300 adds no point.
        Assert.Equal("-5,0 -4.5,0.83", Line());
        Program.Release();
        Program.Press(new[] { "220,300", "280,300" }, true);
        // The touch press (true) starts a new line: 220 gives -3 and 280 gives -2.
        Assert.Equal("-3,0 -2,0", Line());
    }

    [Fact]
    public void RingsClickStartAndQuitButNotEmptySpace()
    {
        string before = Program.Status();
        // A ring away from every button leaves Status unchanged.
        Program.Act("600,400 700,400 700,500 600,500");
        Assert.Equal(before, Program.Status());

        MouseDrawing menuInput = MouseDrawing.Instance;
        Program.Act(StartRing);
        Assert.Equal("Combat", Scene);
        // The Combat scene brings its own MouseDrawing, so the menu's instance must not be the one
        // still in use.
        Assert.True(MouseDrawing.Instance != null && MouseDrawing.Instance != menuInput);
        Assert.True(DrawClick.Instance != null && DrawingAccuracy.Instance != null && SceneManagement.Instance != null);
        Assert.True(CombatAI.Instance != null && GameStateManager.Instance != null);

        // Start returns to the menu so the quit ring can be traced, which clears
        // Application.isPlaying.
        Program.Start();
        Program.Act("330,110 470,110 470,250 330,250");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void VolumeAndFullScreenTogglesAreSetAndKept()
    {
        Program.Act("130,10 190,10 190,70 130,70");
        // The fullscreen toggle's label lies on top of it, on the same layer, and is passed over.
        new GameObject("Label") { layer = LayerMask.NameToLayer("Clickable") }.AddComponent<RectTransform>().rect = new Rect(740, 20, 40, 40);
        Program.Act("730,10 790,10 790,70 730,70");
        Program.mixer.GetFloat("volume", out float volume);
        // The volume is -20, the saved pref is 2 and full screen is on.
        Assert.Equal((-20f, 2, true), (volume, PlayerPrefs.GetInt("volume"), Screen.fullScreen));

        // Restarting in the same folder reads the settings back from PlayerPrefs.
        Program.Start();
        Assert.True(Program.mixer.GetFloat("volume", out volume));
        Assert.Equal((-20f, true), (volume, Screen.fullScreen));
    }

    [Fact]
    public void LevelToggleSelectsTheOutlineToTrace()
    {
        string level2 = "70,490 130,490 130,550 70,550";
        Program.Act(level2);
        // The same ring flips gameLevel to 1 and back to -1.
        Assert.Equal(1, CombatAI.gameLevel);
        Program.Act(level2);
        Assert.Equal(-1, CombatAI.gameLevel);

        Program.Act(level2);
        // The level is left at 1, so the Diamond outline is the one traced.
        Program.Act(StartRing);
        Assert.Equal("<b>ACCURACY:</b> 100/100", Attack(Diamond));
    }

    [Fact]
    public void TracesDamageTheEnemyUntilTheWinBringsBackTheMenu()
    {
        Program.Act(StartRing);
        Assert.Equal("<b>ACCURACY:</b> 100/100", Attack(Square));
        // Each attack logs both health values; the perfect trace and the miss both leave the enemy
        // at 50, while the player drops by 10 each round.
        Assert.Contains("Enemy: 50 Player: 90", log.ToString());
        Assert.Equal("<b>ACCURACY:</b> 0/100", Attack("600,500 700,500"));
        Assert.Contains("Enemy: 50 Player: 80", log.ToString());

        Attack(Square);
        // The third attack, the second perfect one, wins and returns to MainMenu.
        Assert.Contains("WIN", log.ToString());
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void PauseShowsThePauseMenuAndResumeHidesIt()
    {
        Program.Act(StartRing);
        // pauseMenu is private, so it is read by reflection to check its active flag.
        GameObject pauseMenu = (GameObject)typeof(GameStateManager).GetField("pauseMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(GameStateManager.Instance);
        Program.Act("690,470 770,470 770,550 690,550");
        Assert.True(GameStateManager.Instance.paused && pauseMenu.activeSelf);
        Program.Act("690,350 770,350 770,430 690,430");
        Assert.False(GameStateManager.Instance.paused || pauseMenu.activeSelf);
    }

    [Fact]
    public void DropdownListsEachSizeOnceAndSelectIsKept()
    {
        // Three sizes, each listed once.
        Assert.Equal(new[] { "800x600", "1024x768", "1280x720" }, Program.dropdown.options.Select(o => o.text));
        // Index 2 applies 1280x720 and saves it as a string.
        Program.Act("select 2");
        Assert.Equal((1280, 720, "1280x720"), (Screen.width, Screen.height, PlayerPrefs.GetString("resolution")));

        Program.Start();
        Assert.Equal((1280, 720), (Screen.width, Screen.height));
    }

    [Fact]
    public void AccuracyFallsByDistanceTierAndNeedsNineTenthsOfTheOutline()
    {
        // Worked scores: 4 full points plus 4 at half is 6 of 8, giving 75; 8 full points plus 4
        // at a third is 9.33 of 12, which rounds to 78; half the outline falls short of nine
        // tenths and scores 0.
        Program.Act(StartRing);
        // 24 px off at half the points: the second tier gives half the share.
        Assert.Equal("<b>ACCURACY:</b> 75/100", Attack("304,180 424,180 544,180 544,300 544,420 424,420 304,420 304,300"));
        // four more points 36 px inside: the third tier gives a third.
        Assert.Equal("<b>ACCURACY:</b> 78/100", Attack(Square + " 400,216 484,300 400,384 316,300"));
        // exact, but half of the outline.
        Assert.Equal("<b>ACCURACY:</b> 0/100", Attack("280,180 400,180 520,180 520,300"));
    }

    [Fact]
    public void DisabledDrawingIgnoresInputUntilResume()
    {
        // While drawing is disabled, the StartRing is ignored and the scene stays MainMenu.
        MouseDrawing.Instance.DisableDrawing();
        Program.Act(StartRing);
        Assert.Equal("MainMenu", Scene);

        MouseDrawing.Instance.Resume();
        Program.Act(StartRing);
        Assert.Equal("Combat", Scene);
    }
}
