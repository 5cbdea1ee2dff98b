/*
 * Start, main menu, level selection, unlocking by video and scene navigation.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts the game from scene 0 through Play.Start, which lands on the main menu, then
/// presses menu buttons and checks screens, PlayerPrefs values and logged output.
/// </summary>
public class MenuTests
{
    [Fact]
    public void StartInitializesPluginsAndOpensMainMenu()
    {
        // Start should finish plugin setup before showing the menu and log banner 0 and
        // interstitial 0 requests to ConsoliAds.
        Play.Start();
        Assert.True(PluginsInitialization.isPluginInitialized);
        Assert.Equal(1, Play.Scene);
        Assert.True(Play.Active("MainMenuScreen"));
        Assert.False(Play.Active("SettingScreen"));
        Assert.Contains("ConsoliAds: banner 0", Play.Output);
        Assert.Contains("ConsoliAds: interstitial 0", Play.Output);
    }

    [Fact]
    public void MainMenuButtons()
    {
        // Settings takes a flag: false opens the setting screen in place of the main menu, and
        // true closes it. Exit opens the exit prompt and logs interstitial 1.
        Play.Start("press MainMenuController.Settings false");
        Assert.True(Play.Active("SettingScreen"));
        Assert.False(Play.Active("MainMenuScreen"));
        Play.Run("press MainMenuController.Settings true", "press MainMenuController.Exit");
        Assert.False(Play.Active("SettingScreen"));
        Assert.True(Play.Active("ExitScreen"));
        Assert.Contains("ConsoliAds: interstitial 1", Play.Output);
        // DontExit returns to the main menu, RateUs stores RateUs as 1 and opens a link,
        // MoreAppsYes opens another, and DoExit logs Application.Quit; Play then loads build index
        // 2.
        Play.Run("press MainMenuController.DontExit", "press MainMenuController.RateUs", "press MainMenuController.MoreAppsYes", "press MainMenuController.DoExit");
        Assert.True(Play.Active("MainMenuScreen"));
        Assert.False(Play.Active("ExitScreen"));
        Assert.Contains("Application.OpenURL: https://example.com/rate-us", Play.Output);
        Assert.Contains("Application.OpenURL: https://example.com/more-apps", Play.Output);
        Assert.Contains("Application.Quit", Play.Output);
        Assert.Equal(1, Play.Pref("RateUs"));
        Play.Run("press MainMenuController.Play");
        Assert.Equal(2, Play.Scene);
    }

    [Fact]
    public void OpenWorldFlagNeedsExactlyTenLevels()
    {
        // Loading the main menu sets the open world flag only when LevelsUnlocked is exactly 10;
        // with 11 the key stays absent.
        Play.Start();
        PlayerPrefs.SetInt("LevelsUnlocked", 11);
        Play.Run("press SceneController.GotoMainMenu", "wait 0.1");
        Assert.False(PlayerPrefs.HasKey("hasOpenWorldMode"));
        PlayerPrefs.SetInt("LevelsUnlocked", 10);
        Play.Run("press SceneController.GotoMainMenu", "wait 0.1");
        Assert.Equal(1, Play.Pref("hasOpenWorldMode"));
    }

    [Fact]
    public void LevelSelectionShowsLocksStarsAndBestTimes()
    {
        Play.Start();
        // With 3 levels unlocked, level 3 is preselected, level 4 offers a rewarded video instead
        // of a lock, and level 5 is locked. A saved 2 stars lights two of three, and a best time
        // of 125 seconds shows as 02:05.
        PlayerPrefs.SetInt("LevelsUnlocked", 3);
        PlayerPrefs.SetInt("StarLevel1", 2);
        PlayerPrefs.SetInt("levelTimeValue1", 125);
        Play.Run("press MainMenuController.Play", "wait 0.1");
        Assert.Equal(new[] { true, true, false }, Play.Stars("Level1"));
        Assert.Equal(new[] { false, false, false }, Play.Stars("Level2"));
        Assert.Equal("02:05", Play.Get<Text>("Level1/BestTime").text);
        Assert.True(Play.Active("Level3/Selected"));
        Assert.False(Play.Active("Level3/Lock"));
        Assert.True(Play.Active("Level4/RewardedVideo"));
        Assert.False(Play.Active("Level4/Lock"));
        Assert.True(Play.Active("Level5/Lock"));
        Assert.Equal(3, SceneController.instance.currentLevel);
        // HighlightLevel moves the selection and currentLevel together.
        Play.Run("press LevelMenuController.HighlightLevel 2");
        Assert.True(Play.Active("Level2/Selected"));
        Assert.False(Play.Active("Level3/Selected"));
        Assert.Equal(2, SceneController.instance.currentLevel);
        Play.Run("press LevelMenuController.NextScene");
        Assert.Equal(3, Play.Scene);
    }

    [Fact]
    public void LockedLevelHidesNextAndKeepsTheLevel()
    {
        // Selecting locked level 4 highlights it but hides Next and leaves currentLevel at 1.
        Play.Start("press MainMenuController.Play", "wait 0.1", "press LevelMenuController.SelectLevel 4");
        Assert.False(Play.Active("NextButton"));
        Assert.True(Play.Active("Level4/Selected"));
        Assert.Equal(1, SceneController.instance.currentLevel);
        Play.Run("press LevelMenuController.PreviousScene");
        Assert.Equal(1, Play.Scene);
    }

    [Fact]
    public void RewardedVideoUnlocksTheNextLevel()
    {
        // A watched video unlocks one more level, selects it and moves the video offer to level 3.
        // When the ad is declined, LevelsUnlocked stays at 2 and NoRewardForUser shows
        // VideoNotAvailableScreen.
        Play.Start("press MainMenuController.Play", "wait 0.1", "press LevelMenuController.WatchVideo");
        Assert.Equal(2, Play.Pref("LevelsUnlocked"));
        Assert.True(Play.Active("Level2/Selected"));
        Assert.True(Play.Active("Level3/RewardedVideo"));
        Play.Run("ad decline", "press LevelMenuController.WatchVideo", "press LevelMenuController.NoRewardForUser");
        Assert.Equal(2, Play.Pref("LevelsUnlocked"));
        Assert.True(Play.Active("VideoNotAvailableScreen"));
    }

    [Fact]
    public void LevelMenuRewardIsGrantedOnceAndCapped()
    {
        Play.Start("press MainMenuController.Play", "wait 0.1");
        // With isRewarded already true, the callback grants nothing. With it false, the callback
        // unlocks one level and sets isRewarded, which blocks a repeat. At 10 unlocked levels a
        // video grants nothing and isRewarded ends false.
        PluginsInitialization.isRewarded = true;
        ConsoliAds.Instance.ShowRewardedVideo(2);
        Assert.Equal(1, Play.Pref("LevelsUnlocked"));
        PluginsInitialization.isRewarded = false;
        ConsoliAds.Instance.ShowRewardedVideo(2);
        Assert.Equal(2, Play.Pref("LevelsUnlocked"));
        Assert.True(PluginsInitialization.isRewarded);
        PlayerPrefs.SetInt("LevelsUnlocked", 10);
        Play.Run("press SceneController.ReloadScene", "wait 0.1", "press LevelMenuController.WatchVideo");
        Assert.Equal(10, Play.Pref("LevelsUnlocked"));
        Assert.False(PluginsInitialization.isRewarded);
    }

    [Fact]
    public void SceneControllerNavigatesAndPersists()
    {
        // GotoScene, NextScene and PreviousScene move by build index. ReloadScene stays on 2 but
        // leaves currentLevel at 1, while GotoScene 0 lands on 1 and keeps the same single
        // SceneController with currentLevel 4.
        Play.Start("press SceneController.GotoScene 2", "press SceneController.NextScene");
        Assert.Equal(3, Play.Scene);
        Play.Run("press SceneController.PreviousScene", "set SceneController.currentLevel 4", "press SceneController.ReloadScene");
        Assert.Equal(2, Play.Scene);
        Assert.Equal(1, SceneController.instance.currentLevel);
        SceneController first = SceneController.instance;
        Play.Run("set SceneController.currentLevel 4", "press SceneController.GotoScene 0");
        Assert.Equal(1, Play.Scene);
        Assert.Same(first, SceneController.instance);
        Assert.Single(Engine.Objects, g => g.GetComponent<SceneController>() != null);
        Assert.Equal(4, SceneController.instance.currentLevel);
    }
}
