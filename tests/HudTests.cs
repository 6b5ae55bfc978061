/*
 * Drives the Gameplay and GameOver scenes through their button handlers and checks the prefs they
 * pass between them. Hud seeds Vehicle and Level before it loads Gameplay. The GameOver helper
 * seeds the prefs that Gameplay would leave (earning, time, level, outcome) and loads the results
 * scene directly, so each scene is tested on its own.
 */
using UnityEngine;
using Xunit;

public class HudTests : GameTest
{
    static void Hud(int level)
    {
        PlayerPrefs.SetInt("Vehicle", 2);
        PlayerPrefs.SetInt("Level", level);
        Do("load Gameplay");
    }

    [Theory]
    [InlineData("enter Vehicle2 EndPoint2", "wait 2.1", "LevelComplete", 300)]
    [InlineData("enter Vehicle2 FailCube", "wait 2.1", "Crash", 0)]
    [InlineData("", "wait 90.1", "TimeUp", 0)]
    public void HudLevelEnds(string drive, string wait, string outcome, int earning)
    {
        Hud(2);
        // At 1.9 s after a finish or crash the scene has not changed yet, and the next wait
        // crosses the delay, so the switch lands between 1.9 and 4 s. Time keeps 88 for those rows
        // but is 0 when the clock runs out.
        Do(drive, "wait 1.9");
        Assert.Equal("Gameplay", Engine.SceneName);
        Do(wait);
        Assert.Equal("GameOver", Engine.SceneName);
        Assert.Equal(outcome, PlayerPrefs.GetString("GameOver"));
        Assert.Equal(earning, Pref("Earning"));
        Assert.Equal(outcome == "TimeUp" ? 0 : 88, Pref("Time"));
    }

    [Fact]
    public void HudLevel()
    {
        Hud(2);
        Assert.Equal(new Vector3(200, 0, 0), O("Vehicle2").transform.position);
        Assert.True(Shown("Level2End") && !Shown("Level1End") && !Shown("Vehicle1"));
        Do("wait 0.9");
        // After 0.9 s of level 2 the clock reads in m:ss form, while level 1 below shows bare
        // seconds such as 49Sec.
        Assert.Equal("1:29", Text("timeRemaning"));
        Assert.True(Shown("OutSideCamera") && !Shown("Vehicle2Body"));
        // The first switch click leaves the outside camera on, and only the second swaps to the
        // vehicle body view.
        Do("click HudCameraScript.switchCameraFunction");
        Assert.True(Shown("OutSideCamera"));
        Do("click HudCameraScript.switchCameraFunction");
        Assert.True(!Shown("OutSideCamera") && Shown("Vehicle2Body"));
        Do("click HudCameraScript.ResetCar1");
        Assert.Equal(3, O("Vehicle2").transform.position.y);
        Do("click HudCameraScript.PauseButton");
        Assert.True(Shown("pauseMenu") && Time.timeScale == 0);
        Do("click HudCameraScript.resumeFunction");
        Assert.True(!Shown("pauseMenu") && Time.timeScale == 1);
        Do("click HudCameraScript.skipLevelButtonClick");
        Assert.Equal(0, Time.timeScale);
        Do("click HudCameraScript.skipLevelNoButton");
        Assert.Equal(1, Time.timeScale);
        Do("click HudCameraScript.NitroButtonClickedDown", "wait 0.5", "click HudCameraScript.NitroButtonClickedUp");
        Assert.True(Body("Vehicle2").velocity.z > 0);
        // Restart prints a video message, then shows Loading at 1.9 s and hides it by 2.1 s.
        Assert.Contains("would show video", Log("click HudCameraScript.restart", "wait 1.9"));
        Assert.True(Shown("Loading"));
        Do("wait 0.2");
        Assert.False(Shown("Loading"));
        Do("click HudCameraScript.Menu", "wait 2.1");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void HudTimeBelowAMinuteInSeconds()
    {
        Hud(1);
        Do("wait 0.9");
        Assert.Equal("49Sec", Text("timeRemaning"));
    }

    [Fact]
    public void SkippedHudLevelReachesGameOver()
    {
        Hud(1);
        // Yes skips with no wait: GameOver loads at once and records LevelSkipped.
        Do("click HudCameraScript.skipLevelyesButton");
        Assert.Equal("GameOver", Engine.SceneName);
        Assert.Equal("LevelSkipped", PlayerPrefs.GetString("GameOver"));
    }

    /// <summary>
    /// Returns the console output of loading GameOver so callers can check which ad message it
    /// printed.
    /// </summary>
    static string GameOver(string outcome, int level, int unlocked = 0)
    {
        PlayerPrefs.SetInt("Vehicle", 1);
        PlayerPrefs.SetInt("TotalEarning", 100);
        PlayerPrefs.SetInt("Earning", 300);
        PlayerPrefs.SetInt("Time", 42);
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("UnlockedLevel", unlocked);
        PlayerPrefs.SetString("GameOver", outcome);
        return Log("load GameOver");
    }

    [Fact]
    public void GameOverScreen()
    {
        // At level 3 with 3 unlocked, 100 + 300 gives TotalEarning 400, level 4 unlocks and the
        // rating dialog shows. Replaying level 6 with 3 unlocked does neither.
        GameOver("LevelComplete", 3, 3);
        Assert.Equal(400, Pref("TotalEarning"));
        Assert.Equal(" 42 Sec", Text("timeTxt"));
        Assert.Equal(" $ 300", Text("earningTxt"));
        Assert.True(Shown("levelComplete") && !Shown("crash") && Shown("dialog"));
        Assert.Equal(4, Pref("UnlockedLevel"));
        Assert.Equal(1, Pref("RateUs"));
        Do("click FinalGameOver.rateuslater");
        Assert.False(Shown("dialog"));
        Do("click FinalGameOver.Next", "wait 3.9");
        Assert.Equal(4, Pref("Level"));
        Assert.True(Shown("loading"));
        Do("wait 0.2");
        Assert.Equal("Gameplay", Engine.SceneName);
        GameOver("LevelComplete", 6, 3);
        Assert.False(Shown("dialog"));
        Assert.Equal(3, Pref("UnlockedLevel"));
    }

    [Theory]
    [InlineData("Crash", "crash", "restart", "Gameplay")]
    [InlineData("TimeUp", "timeUp", "mainMenu", "MainMenu")]
    public void GameOverPanelsAndButtons(string outcome, string panel, string button, string scene)
    {
        // A time-up result prints a Chartboost message and a crash prints a video message. The
        // theory's restart maps to the handler name Restart.
        Assert.Contains(outcome == "TimeUp" ? "Chartboost" : "video", GameOver(outcome, 3));
        Assert.True(Shown(panel) && !Shown("levelComplete") && !Shown("dialog"));
        Do("click FinalGameOver." + (button == "restart" ? "Restart" : button), "wait 4.1");
        Assert.Equal(scene, Engine.SceneName);
    }

    [Fact]
    public void LastHudLevelHasNoNext()
    {
        // Level 10 has no next level: Next leaves Level at 10 and GameOver stays loaded, while
        // rate-now still sets RateUs to 1.
        GameOver("LevelComplete", 10);
        Do("click FinalGameOver.rateusnow", "click FinalGameOver.Next", "wait 4.1");
        Assert.Equal(1, Pref("RateUs"));
        Assert.Equal(10, Pref("Level"));
        Assert.Equal("GameOver", Engine.SceneName);
    }
}
