/*
 * Drives the example's MenuScene through typed frames and checks the menu's layout, the saved
 * values, the car preview, the buttons and the Play Games reports. xUnit makes a new SceneTests
 * for each test, so each test's first Run builds a fresh scene and calls Start.
 * NewMenu.selectedCar, Social.Active and PlayerPrefs are static, so they carry over from earlier
 * tests, and PlayerPrefs also persists in its file. Tests therefore set the values they depend on
 * before their first Run. Later Runs reuse the scene and ignore their size arguments.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GooglePlayGames.Native;
using UnityEngine;
using Xunit;

// The scripts keep state in statics (NewMenu.selectedCar, PlayerPrefs, Social.Active).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
    private MenuScene scene;
    private string output;

    // Builds the example's scene on the first call (at that screen size), then runs a frame for
    // each command and keeps what was printed.
    private void Run(int width, int height, params string[] commands)
    {
        // Console output is captured for this call only and restored in finally, so a failing
        // frame does not leave the writer in place; output holds only what these commands printed.
        TextWriter console = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            scene ??= new MenuScene(width, height);
            // Every command must be accepted, since Frame runs no frame for one it does not
            // recognise.
            foreach (string command in commands)
                Assert.True(scene.Frame(command));
        }
        finally
        {
            Console.SetOut(console);
        }
        output = writer.ToString();
    }

    /// <summary>
    /// GUI.drawn holds only the last frame's buttons, because Frame clears it; Single fails if the
    /// label was drawn zero times or more than once.
    /// </summary>
    private Rect Drawn(string label) { return GUI.drawn.Single(b => b.label == label).rect; }

    /// <summary>
    /// Index 0 is car1; the colour is read from the first material.
    /// </summary>
    private Color ShownColour(int car) { return scene.cars[car].transform.renderer.materials[0].color; }

    [Theory]
    [InlineData(800, 480)]
    [InlineData(1600, 960)]
    public void LayoutScalesFromTheReferenceScreen(int width, int height)
    {
        Run(width, height, "");
        // k is the scale from the 800-wide reference: 1 at 800x480 and 2 at 1600x960.
        float k = width / 800f;

        // Font sizes are a tenth of the screen height, 48 at 480.
        Assert.Equal(new[] { height / 10, height / 10, height / 10 }, new[] { scene.menu.gsL.fontSize, scene.menu.gsR.fontSize, scene.menu.gsS.fontSize });
        string[] swatches = { "magenta", "black", "white", "red", "blue", "yellow", "green", "gray" };
        Assert.Equal(swatches, GUI.drawn.Where(b => b.rect.y == 20f).OrderBy(b => b.rect.x).Select(b => b.label));
        Assert.All(swatches, s => Assert.Equal(40f * k, Drawn(s).width));
        // At 800x480 the up arrow is (10, 200, 80, 80), so the click at (50, 240) used by other
        // tests lands on it.
        Assert.Equal(new Rect(10f, (height - 80f * k) / 2f, 80f * k, 80f * k), Drawn("up arrow"));
        // At 800x480 this starts at 800 - 120 - 10 = 670, so a click at x 700 hits it.
        Assert.Equal(new Rect(width - 120f * k - 10f, (height - 80f * k) / 2f, 80f * k, 80f * k), Drawn("down arrow"));
        // At 800x480 +More Games spans x 190..350 and Start spans 300..500, so the two overlap on
        // 300..350 for y 430..480.
        Assert.Equal(new Rect(width / 2 - 210f * k, height - 50f * k, 160f * k, 50f * k), Drawn("+More Games"));
        Assert.Equal(new Rect(width / 2 + 50f * k, height - 50f * k, 160f * k, 50f * k), Drawn("Rate"));
        Assert.Equal(new Rect(width / 2 - 100f * k, height - 60f * k, 200f * k, 60f * k), Drawn("Start"));
        Assert.Equal(new Rect(10f, 10f, 60f * k, 60f * k), Drawn("leaderboard"));
        Assert.Equal(new Rect(width - 60f * k - 10f, 10f, 60f * k, 60f * k), Drawn("achievements"));
    }

    [Fact]
    public void StartSavesColourFiveAndSetsHgameOnlyWhileUnset()
    {
        // Both values are stored before Start runs, so the test sees Start overwrite the colour
        // with 5, yellow's code, and fill the unset flag with 4.
        PlayerPrefs.SetInt("Color", 2);
        PlayerPrefs.SetInt("HGAMEEEEE1", 0);
        NewMenu.selectedCar = 3;
        Run(800, 480, "");
        Assert.Equal(5, PlayerPrefs.GetInt("Color"));
        Assert.Equal(4, PlayerPrefs.GetInt("HGAMEEEEE1"));
        Assert.Equal(Color.yellow, ShownColour(3));

        PlayerPrefs.SetInt("HGAMEEEEE1", 7);
        // Dropping the scene makes the next Run build a new one, which calls Start again while the
        // flag is already 7.
        scene = null;
        Run(800, 480);
        Assert.Equal(7, PlayerPrefs.GetInt("HGAMEEEEE1"));
    }

    [Fact]
    public void ArrowsStepThroughTheNineCarsAndWrap()
    {
        // Up from car 8 wraps to 0, then steps through all nine; the shown car takes the preview colour.
        NewMenu.selectedCar = 8;
        for (int car = 0; car < 9; car++)
        {
            // Each pass runs two frames, 18 over the loop, and these count toward the rotation
            // checked at the end.
            Run(800, 480, "click 50 240", "");
            Assert.Equal(car, NewMenu.selectedCar);
            Assert.Equal("car" + (car + 1), scene.cars.Single(c => !c.transform.position.Equals(new Vector3(0f, 0f, 0f))).name);
            Assert.Equal(Color.yellow, ShownColour(car));
        }

        // Up from 8 wraps to 0, then the down arrow at (700, 240) wraps 0 back to 8; with the next
        // click this makes 21 frames.
        Run(800, 480, "click 50 240", "click 700 240");
        Assert.Equal(8, NewMenu.selectedCar);
        Run(800, 480, "click 700 240");
        Assert.Equal(7, NewMenu.selectedCar);
        // 21 frames of half a second at 20 degrees a second, for every car, shown or not.
        Assert.All(scene.cars, c => Assert.Equal(210f, c.transform.rotation.eulerAngles.y));
    }

    [Fact]
    public void EachSwatchSavesItsCodeAndRecoloursTheShownCarNextFrame()
    {
        (int x, int code, Color colour)[] swatches =
        {
            (290, 1, Color.black), (334, 2, Color.white), (378, 3, Color.red), (422, 4, Color.blue),
            (466, 5, Color.yellow), (510, 6, Color.green), (554, 7, Color.gray), (246, 8, Color.magenta),
        };
        NewMenu.selectedCar = 2;
        foreach ((int x, int code, Color colour) in swatches)
        {
            // y 40 lies in the swatch row at y 20..60, and each x falls in one swatch only.
            Run(800, 480, "click " + x + " 40");
            Assert.Equal(code, PlayerPrefs.GetInt("Color"));
            // The recolour is checked after an extra empty frame, not in the frame of the click.
            Run(800, 480, "");
            Assert.Equal(colour, ShownColour(2));
        }
    }

    [Fact]
    public void StartHandsTheColourOverAndLoadsLevelOne()
    {
        // The click at x 378 hits red's swatch. The click at (400, 450) lies in Start's 300..500
        // by 420..480 and in neither link.
        Run(800, 480, "click 378 40", "click 400 450");
        Assert.Equal(Color.red, CarSelectControl.currentColor);
        Assert.Equal(Color.red, NewMenu.sendColor);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LinksOpenTheirPagesAndAClickGoesToTheFirstButtonDrawn()
    {
        // x 250 hits +More Games (190..350) and x 550 hits Rate (450..610), both at y 430..480.
        Run(800, 480, "click 250 455");
        Assert.Contains("open URL http://games.example/reklam5.html", output);
        Run(800, 480, "click 550 455");
        Assert.Contains("open URL market://details?id=com.example.carparking", output);

        // "+More Games" overlaps "Start" here, and is drawn first.
        Run(800, 480, "click 320 455");
        Assert.Contains("reklam5", output);
        // The level stays 0 because +More Games took the click, so Start saw none.
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void EscapeQuits()
    {
        Run(800, 480, "");
        Assert.False(Application.hasQuit);
        Run(800, 480, "esc");
        Assert.True(Application.hasQuit);
    }

    [Theory]
    [InlineData(4500, new string[0])]
    [InlineData(10000, new[] { "ACHIEVEMENT_ID_2" })]
    [InlineData(22501, new[] { "ACHIEVEMENT_ID_5" })]
    public void StartSignsInAndReportsCashAndTheHighestTier(int cash, string[] achievements)
    {
        PlayerPrefs.SetInt("Cash", cash);
        // The service answers the sign-in in the first frame; reports sent before it are refused.
        Run(800, 480, "");
        Assert.DoesNotContain("refused", output);
        Assert.Contains("signed in", output);
        Assert.Contains("score " + cash + " sent to leaderboard LEADERBOARD_ID", output);
        // The regex collects every achievement reported, so a lower tier sent alongside the
        // highest would fail this match.
        Assert.Equal(achievements, Regex.Matches(output, "progress 200 sent for achievement (\\S+)").Select(m => m.Groups[1].Value));
    }

    [Fact]
    public void ButtonsShowTheLeaderboardAndTheAchievements()
    {
        PlayerPrefs.SetInt("Cash", 10000);
        // (40, 40) hits the leaderboard button at (10, 10, 60, 60), and (760, 40) hits
        // achievements at x 730..790; the shown values come from what Start reported.
        Run(800, 480, "click 40 40");
        Assert.Contains("LEADERBOARD_ID: best score 10000", output);
        Run(800, 480, "click 760 40");
        Assert.Contains("ACHIEVEMENT_ID_2: 200%", output);
    }

    [Fact]
    public void UnsupportedAppStateClientRefusesEveryCallWithItsMessage()
    {
        // A null message is refused at construction.
        Assert.Throws<ArgumentNullException>(() => new UnsupportedAppStateClient(null));
        UnsupportedAppStateClient client = new UnsupportedAppStateClient("no app state");
        Assert.Equal("no app state", Assert.Throws<NotImplementedException>(() => client.LoadState(0, null)).Message);
        Assert.Equal("no app state", Assert.Throws<NotImplementedException>(() => client.UpdateState(0, new byte[0], null)).Message);
    }
}
