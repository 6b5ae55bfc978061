/*
 * Covers the scenes before play: the main menu that the fresh start lands on, and mode, level,
 * environment and bus selection. Each test loads a scene or relies on the start, clicks its
 * handlers and checks the shown panels, the loaded scene and the prefs the choices write, such as
 * SelectedMode, CurrentLevel, SelectedBus and UserCash.
 */
using EVP;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenu()
    {
        Assert.True(Shown("MainMenuButtons"));
        Assert.False(Shown("RateUsDialog") || Shown("ExitDialog") || Shown("SettingDialouge"));
        Assert.Equal(2, Pref("ShowRateDialog"));
        Do("click MainMenuScriptNew.SettingbuttonClicked");
        Assert.True(Shown("SettingDialouge"));
        Do("click MainMenuScriptNew.SettingOkButtonClicked");
        Assert.False(Shown("SettingDialouge"));
        Do("click MainMenuScriptNew.LikeButtonClicked");
        Assert.True(Shown("RateUsDialog"));
        Do("click MainMenuScriptNew.LaterButtonClicked");
        Assert.False(Shown("RateUsDialog"));
        // Rating now and more apps only print store links to the console, which the test matches
        // on.
        Assert.Contains("store/apps/details", Log("click MainMenuScriptNew.LikeButtonClicked", "click MainMenuScriptNew.nowbutton"));
        Assert.True(Shown("MainMenuButtons") && !Shown("RateUsDialog"));
        Assert.Contains("store/search", Log("click MainMenuScriptNew.MoreAppsButtonClicked"));
        // A short wait follows the key before the exit dialog is checked.
        Do("key escape", "wait 0.02");
        Assert.True(Shown("ExitDialog"));
        Do("click MainMenuScriptNew.NoButtonClicked");
        Assert.False(Shown("ExitDialog"));
        Do("click MainMenuScriptNew.QuitButtonClicked");
        Assert.True(Shown("ExitDialog"));
        Do("click MainMenuScriptNew.YesButtonClicked");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PlayLoadsLevelSelection()
    {
        Do("click MainMenuScriptNew.PlayButtonClicked", "wait 0.1");
        Assert.Equal("LevelSelection", Engine.SceneName);
    }

    [Theory]
    [InlineData(0, 3, true)]
    [InlineData(0, 2, false)]
    [InlineData(1, 3, false)]
    public void RateUsOfferedEveryThirdStartUntilRated(int alreadyRated, int starts, bool offered)
    {
        PlayerPrefs.SetInt("AlreadyRated", alreadyRated);
        // The fresh start is the first start, so starts - 1 reloads reach the count. The rate
        // dialog replaces the menu buttons on the third start unless AlreadyRated is 1.
        for (int i = 1; i < starts; i++) Do("load MainMenu");
        Assert.Equal(offered, Shown("RateUsDialog"));
        Assert.Equal(!offered, Shown("MainMenuButtons"));
    }

    [Fact]
    public void MainMenuPicturesTakeTurns()
    {
        Do("wait 0.02");
        Assert.True(Shown("img1"));
        // Each picture shows for 6 s: img2 at 6 s, img4 at 18 s, and img1 again at 24 s.
        Do("wait 6");
        Assert.True(Shown("img2") && !Shown("img1"));
        Do("wait 12");
        Assert.True(Shown("img4") && !Shown("img3"));
        Do("wait 6");
        Assert.True(Shown("img1") && !Shown("img4"));
    }

    [Fact]
    public void ModeSelection()
    {
        string[] modes = { "FreeModeClicked", "TimeTrialModeClicked", "ArcadeModeClicked" };
        for (int i = 0; i < 3; i++)
        {
            Do("load ModeSelection", "click ModeSelectionScript." + modes[i]);
            // The three modes are stored as 1, 2 and 3 in button order, and each leads to level
            // selection.
            Assert.Equal(i + 1, Pref("SelectedMode"));
            Assert.Equal("LevelSelection", Engine.SceneName);
        }
        Do("load ModeSelection", "click ModeSelectionScript.backbuttonclicked");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void LevelSelection()
    {
        PlayerPrefs.SetInt("totalLevels", 3);
        Do("load LevelSelection");
        Assert.False(Shown("Level3Lock"));
        Assert.True(Shown("Level4Lock"));
        // With 3 levels unlocked, level 4 is locked. Button arguments are zero-based: button 4
        // stores CurrentLevel 5, and the scroll version's button 2 stores 3.
        Do("click LevelSelectionScript.LevelButtonClicked 4");
        Assert.Equal(5, Pref("CurrentLevel"));
        Assert.Equal("BusSelection", Engine.SceneName);
        Do("load LevelSelection", "click LevelSelectionScript.BackButtonClicked");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void LevelSelectionCapsLocksAtTheButtons()
    {
        // A totalLevels above the number of buttons must load without an exception and unlock the
        // last button.
        PlayerPrefs.SetInt("totalLevels", 11);
        Assert.DoesNotContain("Exception", Log("load LevelSelection"));
        Assert.False(Shown("Level10Lock"));
    }

    [Fact]
    public void LevelThenEnvironment()
    {
        Do("load LevelSelection", "click LevelSelectionScriptScroll.LevelButtonClicked 2");
        Assert.Equal(3, Pref("CurrentLevel"));
        Assert.Equal("Environment Selection", Engine.SceneName);
        Do("click EnvironmentHandler.EnvironmentButtonClicked 2");
        // The environment number goes to a static GameConstants field, not to prefs.
        Assert.Equal(2, GameConstants.enviormentNo);
        Assert.Equal("BusSelection", Engine.SceneName);
        Do("load Environment Selection", "click EnvironmentHandler.BackButtonClicked");
        Assert.Equal("MainMenu", Engine.SceneName);
    }

    [Fact]
    public void BusSelection()
    {
        PlayerPrefs.SetInt("UserCash", 2500);
        PlayerPrefs.SetInt("CurrentLevel", 4);
        Do("load BusSelection", "wait 0.02");
        // With CurrentLevel 4 and 2500 cash, the first bus shows as Bus5 and is unlocked. The next
        // one, Bus6, costs 2000, so buying it leaves 500 and sets Bus2Status to 1.
        Assert.Equal("2500", Text("cashText").Trim());
        Assert.False(Shown("leftButton") || Shown("Locked"));
        Assert.True(Shown("Bus5") && Shown("spec1"));
        Do("click BusSelectionScriptNew.RightButtonClicked", "wait 0.02");
        Assert.True(Shown("Bus6") && Shown("spec2") && !Shown("Bus5") && !Shown("spec1") && Shown("leftButton"));
        Assert.True(Shown("Locked") && Shown("BuyButton"));
        Assert.Equal("2000$", Text("BusPriceText"));
        Do("click BusSelectionScriptNew.BuyButtonClicked");
        Assert.True(Shown("BuyDialog"));
        Do("click BusSelectionScriptNew.YesButtonClickedBuyDialog");
        Assert.Equal(1, Pref("Bus2Status"));
        Assert.Equal(500, Pref("UserCash"));
        Do("click BusSelectionScriptNew.RightButtonClicked", "wait 0.02");
        // The third bus is the last, so the right button hides. Selecting it without enough cash
        // opens the cash dialog, and free cash adds 100.
        Assert.True(Shown("Bus7") && !Shown("rightButton"));
        Do("click BusSelectionScriptNew.SelectButtonClicked");
        Assert.True(Shown("NotEnoughCashDialog"));
        Do("click BusSelectionScriptNew.OkButtonNotEnoughCash");
        Assert.False(Shown("NotEnoughCashDialog"));
        Do("click BusSelectionScriptNew.freecash");
        Assert.Equal(600, Pref("UserCash"));
        Do("click BusSelectionScriptNew.LeftButtonClicked", "click BusSelectionScriptNew.SelectButtonClicked");
        // Selecting the bought second bus saves SelectedBus 2 and loads the saved level's scene.
        Assert.Equal(2, Pref("SelectedBus"));
        Assert.Equal("Level4", Engine.SceneName);
        Do("load BusSelection", "click BusSelectionScriptNew.UnLockEveryThing");
        // Unlock everything marks buses 2 to 4 as owned and hides its own button.
        Assert.True(Pref("Bus2Status") + Pref("Bus3Status") + Pref("Bus4Status") == 3 && !Shown("unlockAll"));
        Do("click BusSelectionScriptNew.BackButtonClicked");
        Assert.Equal("LevelSelection", Engine.SceneName);
    }

    [Theory]
    [InlineData(2000, "BuyDialog")]
    [InlineData(1999, "NotEnoughCashDialog")]
    public void BuyingNeedsTheWholePrice(int cash, string dialog)
    {
        // 2000 is exactly the second bus's price, so it opens the buy dialog, while 1999 gets the
        // not-enough-cash dialog. Cash is unchanged in both rows.
        PlayerPrefs.SetInt("UserCash", cash);
        Do("load BusSelection", "click BusSelectionScriptNew.RightButtonClicked", "click BusSelectionScriptNew.BuyButtonClicked");
        Assert.True(Shown(dialog));
        Do("click BusSelectionScriptNew.NoButtonClickedBuyDialog");
        Assert.False(Shown("BuyDialog"));
        Assert.Equal(cash, Pref("UserCash"));
    }
}
