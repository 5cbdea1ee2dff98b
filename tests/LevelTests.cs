/*
 * Gameplay start, level tasks and completion, level screens, rewarded continues, timer, stars and
 * parking.
 */
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts a new game through Play.Level, which sets the level and mode on SceneController
/// and opens gameplay. It then drives play with text commands and checks scene objects, PlayerPrefs
/// values and captured console output.
/// </summary>
public class LevelTests
{
    /// <summary>
    /// The getter reads the level from the GameController's level controller on every call, so it
    /// reflects the scene loaded at that moment.
    /// </summary>
    static Level CurrentLevel { get { return GameController.instance.m_levelController.m_level; } }

    [Fact]
    public void GameplayStartsTheChosenMode()
    {
        // Mode defaults to 0, so this opens level 3 with the StoryMode and StoryModeUI objects and
        // no minimap; only the Level3 object should be active, and the analytics line carries
        // Level:3.
        Play.Level(3);
        Assert.True(Play.Active("StoryMode"));
        Assert.False(Play.Active("OpenWorld"));
        Assert.True(Play.Active("StoryModeUI"));
        Assert.False(Play.Active("Minimap"));
        Assert.True(Play.Active("Level3"));
        // The path names a Level1 object directly under StoryMode, so a level other than the
        // chosen one is expected to stay inactive.
        Assert.False(Play.Active("StoryMode/Level1"));
        Assert.Contains("GameAnalytics: Start Level:3", Play.Output);
        // Mode 1 switches to the OpenWorld objects with the minimap and no timer. currentLevel
        // reads 1 afterwards even though 3 was set, and the analytics line reads Level:11 instead
        // of Level:3.
        Play.Level(3, 1);
        Assert.True(Play.Active("OpenWorld"));
        Assert.False(Play.Active("StoryMode"));
        Assert.True(Play.Active("Minimap"));
        Assert.False(Play.Active("StoryModeUI"));
        Assert.False(Play.Active("Timer"));
        Assert.Equal(1, SceneController.instance.currentLevel);
        Assert.True(PlayerPrefs.HasKey("ModeUnlocked"));
        Assert.Contains("GameAnalytics: Start Level:11", Play.Output);
    }

    [Fact]
    public void TasksRunToLevelComplete()
    {
        // The commands walk level 1's tasks: the chat button advances the dialogue, CloseInfo
        // closes it, the Van entering the ParkingSpot trigger does the parking, and the 5 second
        // wait covers the delay before the complete screen.
        Play.Level(1, 0, "press InfoController.ChangeChat", Play.CloseInfo, "trigger Van ParkingSpot", "wait 5");
        Assert.True(Play.Active("LevelCompleteScreen"));
        // Finishing level 1 should unlock level 2, pay 50 cash and save three stars, and the
        // complete screen should light all three.
        Assert.Equal(2, Play.Pref("LevelsUnlocked"));
        Assert.Equal(50, Play.Pref("PlayerCash"));
        Assert.Equal(3, Play.Pref("StarLevel1"));
        Assert.Equal(new[] { true, true, true }, Play.Stars("LevelCompleteScreen"));
        // levelTimeValue1 holds the finishing time, which must be positive after the waits.
        Assert.True(Play.Pref("levelTimeValue1") > 0);
        Assert.Contains("GameAnalytics: Complete Level:1", Play.Output);
        Assert.Contains("one shot LevelComplete", Play.Output);
    }

    [Fact]
    public void TaskChainFollowsChildNamesAndEndsOnNone()
    {
        Play.Level(2);
        Level level = CurrentLevel;
        // Level 2's task list pads the real tasks with none entries: index 2 is Info, indices 3
        // and 4 are Parking, and index 5 ends the chain. Play starts at index 2, which matches the
        // Info child being active.
        Assert.Equal(new[] { Task.none, Task.none, Task.Info, Task.Parking, Task.Parking, Task.none }, level.m_Tasks);
        Assert.Equal(2, level.currentTaskNo);
        Assert.True(Play.Active("PlayerSpawn"));
        Assert.True(Play.Active("Level2/Info"));
        Assert.False(Play.Active("Level2/Parking"));
        // Closing the dialogue moves on to the first Parking entry, so isLastTask is still false
        // because a second Parking entry follows.
        Play.Run(Play.CloseInfo);
        Assert.False(level.isLastTask);
        Assert.False(Play.Active("Level2/Info"));
        // Moving to index 4 makes it the last task because entry 5 is none; the next ChangeTask
        // reaches that entry and marks every task complete.
        GameController.instance.m_levelController.ChangeTask();
        Assert.True(level.isLastTask);
        Assert.False(level.areAllTasksComplete);
        GameController.instance.m_levelController.ChangeTask();
        Assert.True(level.areAllTasksComplete);
        // At the end of the chain isACharacter is expected false and the Parking child is hidden
        // again.
        Assert.False(level.isACharacter);
        Assert.False(Play.Active("Level2/Parking"));
    }

    [Fact]
    public void LevelFiveAndLastLevelPayMoreAndOnlyLastUnlocksNothing()
    {
        // Completion is expected to raise LevelsUnlocked from 5 to 6, so the count is preset to
        // match the level being finished; cash should then read 200.
        Play.Level(5);
        PlayerPrefs.SetInt("LevelsUnlocked", 5);
        Play.Finish();
        Assert.Equal(200, Play.Pref("PlayerCash"));
        Assert.Equal(6, Play.Pref("LevelsUnlocked"));
        Assert.True(Play.Active("LevelCompleteScreen"));
        // For level 10, cash should read 400 and LevelsUnlocked stay at 10.
        // LastLevelCompleteScreen replaces the usual complete screen, and that screen's stars
        // remain unlit.
        Play.Level(10);
        PlayerPrefs.SetInt("LevelsUnlocked", 10);
        Play.Finish();
        Assert.Equal(400, Play.Pref("PlayerCash"));
        Assert.Equal(10, Play.Pref("LevelsUnlocked"));
        Assert.True(Play.Active("LastLevelCompleteScreen"));
        Assert.False(Play.Active("LevelCompleteScreen"));
        Assert.Equal(new[] { false, false, false }, Play.Stars("LevelCompleteScreen"));
    }

    [Fact]
    public void PauseResumeRestartAndLeave()
    {
        // Pausing sets timeScale to 0, mutes the Music source and logs an interstitial request
        // with 4; Resume restores timeScale to 1 and unmutes.
        Play.Level(1, 0, Play.CloseInfo, "press LevelsUIManager.Pause");
        AudioSource music = Play.Get<AudioSource>("Music");
        Assert.True(Play.Active("PauseScreen"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(music.mute);
        Assert.Contains("ConsoliAds: interstitial 4", Play.Output);
        Play.Run("press LevelsUIManager.Resume");
        Assert.False(Play.Active("PauseScreen"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(music.mute);
        LevelsUIManager before = LevelsUIManager.instance;
        // Restart reloads gameplay at build index 5 with a new LevelsUIManager instance and level
        // 1's dialogue open again; the 0.1 second wait lets the load finish.
        Play.Run("press LevelsUIManager.Restart", "wait 0.1");
        Assert.Equal(5, Play.Scene);
        Assert.NotSame(before, LevelsUIManager.instance);
        Assert.True(Play.Active("Level1/Info"));
        // GotoNextLevel raises currentLevel to 2 and loads build index 4 instead of going straight
        // to gameplay. From there, NextScene plus the wait loads the next scene, and GotoMainMenu
        // lands on index 1 with timeScale back at 1.
        Play.Run("press LevelsUIManager.GotoNextLevel");
        Assert.Equal(2, SceneController.instance.currentLevel);
        Assert.Equal(4, Play.Scene);
        Play.Run("press SceneController.NextScene", "wait 0.1", "press LevelsUIManager.GotoMainMenu");
        Assert.Equal(1, Play.Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EndOfPlayScreensBlockEachOtherAndRateUsOpensOnLevelFive()
    {
        // At level 5, opening GameOverScreen also opens RateUsScreen, and while it is up a request
        // for LevelCompleteScreen neither shows it nor marks it active.
        Play.Level(5, 0, Play.CloseInfo);
        LevelsUIManager ui = LevelsUIManager.instance;
        ui.LockScreens(ScreenName.GameOverScreen, false);
        Assert.True(Play.Active("GameOverScreen"));
        Assert.True(Play.Active("RateUsScreen"));
        ui.LockScreens(ScreenName.LevelCompleteScreen, false);
        Assert.False(Play.Active("LevelCompleteScreen"));
        Assert.False(ui.getIsScreenActive(ScreenName.LevelCompleteScreen));
        // The popup is checked after RateUsLikeIt closes the rate screen and stores RateUs as 1;
        // it closes itself within 2.1 seconds.
        ui.LockScreens(ScreenName.PopUpScreen, false);
        Play.Run("press LevelsUIManager.RateUsLikeIt");
        Assert.False(Play.Active("RateUsScreen"));
        Assert.Equal(1, Play.Pref("RateUs"));
        Assert.True(Play.Active("PopUpScreen"));
        Play.Run("wait 2.1");
        Assert.False(Play.Active("PopUpScreen"));
        // Resume clears GameOverScreen, after which TimesUpScreen can open, this time without
        // RateUsScreen.
        Play.Run("press LevelsUIManager.Resume");
        Assert.False(ui.getIsScreenActive(ScreenName.GameOverScreen));
        ui.LockScreens(ScreenName.TimesUpScreen, false);
        Assert.True(Play.Active("TimesUpScreen"));
        Assert.False(Play.Active("RateUsScreen"));
    }

    [Fact]
    public void RewardedVideoGivesMoreTime()
    {
        // Setting LevelTime to 1 and waiting 2.5 seconds runs the clock out, which shows the time
        // video offer and stops time instead of failing the level at once.
        Play.Level(1, 0, Play.CloseInfo, "set Timer.LevelTime 1", "wait 2.5");
        Timer timer = Play.Get<Timer>("Timer");
        Assert.True(Play.Active("TimeRewardedVideoScreen"));
        Assert.Equal(0, Time.timeScale);
        Play.Run("press LevelsUIManager.WatchVideo");
        Assert.False(Play.Active("TimeRewardedVideoScreen"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(timer.TimesUp);
        // A watched video sets LevelTime to the current timeSinceLevelLoad plus 120, compared to
        // three decimals, and clears TimesUp.
        Assert.Equal(Time.timeSinceLevelLoad + 120, timer.LevelTime, 3);
        // With the ad declined, WatchVideo leaves the offer open. Dismissing it shows
        // TimesUpScreen, logs a TimesUp one shot and reports the level as failed.
        Play.Run("set Timer.LevelTime 0", "wait 1.5", "ad decline", "press LevelsUIManager.WatchVideo");
        Assert.True(Play.Active("TimeRewardedVideoScreen"));
        Play.Run("press LevelsUIManager.DismissRewardedVideoScreen", "wait 0.1");
        Assert.False(Play.Active("TimeRewardedVideoScreen"));
        Assert.True(Play.Active("TimesUpScreen"));
        Assert.Contains("one shot TimesUp", Play.Output);
        Assert.Contains("GameAnalytics: Fail Level:1", Play.Output);
    }

    [Fact]
    public void RewardedVideoRestoresHealth()
    {
        Play.Level(2, 0, Play.CloseInfo);
        // SetHealth with 40 and 200 fills the bar to 0.2, the first value over the second.
        Play.Run("press LevelsUIManager.SetHealth 40 200");
        Assert.Equal(0.2f, Play.Get<Image>("HealthBar").fillAmount, 3);
        vThirdPersonMotor motor = Play.Get<vThirdPersonMotor>("Character");
        // With health at zero, the health offer shows under the BulletRewardedVideoScreen object
        // after about a second and stops time; a watched video restores health to 100.
        motor.currentHealth = 0;
        Play.Run("press LevelsUIManager.ShowHealthRewardedVideoScreen", "wait 1.1");
        Assert.True(Play.Active("BulletRewardedVideoScreen"));
        Assert.Equal(0, Time.timeScale);
        Play.Run("press LevelsUIManager.WatchHealthVideo");
        Assert.Equal(100, motor.currentHealth);
        Assert.False(Play.Active("BulletRewardedVideoScreen"));
        Assert.Equal(1, Time.timeScale);
        // Dismissing the offer instead ends with GameOverScreen and a LevelFail one shot.
        Play.Run("press LevelsUIManager.ShowHealthRewardedVideoScreen", "wait 1.1", "press LevelsUIManager.DismissHealthRewardedVideoScreen", "wait 0.1");
        Assert.True(Play.Active("GameOverScreen"));
        Assert.Contains("one shot LevelFail", Play.Output);
    }

    [Fact]
    public void GameplayRewardFollowsTheVideoAskedForAndIsGrantedOnce()
    {
        Play.Level(2, 0, Play.CloseInfo);
        vThirdPersonMotor motor = Play.Get<vThirdPersonMotor>("Character");
        Timer timer = Play.Get<Timer>("Timer");
        motor.currentHealth = 0;
        timer.TimesUp = true;
        // With isRewarded already true, the rewarded callback restores neither health nor time, so
        // a reward already granted is not paid twice.
        PluginsInitialization.isRewarded = true;
        ConsoliAds.Instance.ShowRewardedVideo(5);
        Assert.Equal(0, motor.currentHealth);
        Assert.True(timer.TimesUp);
        PluginsInitialization.isRewarded = false;
        // Each button grants only its own reward: the health video leaves TimesUp set, and the
        // time video leaves health at 0.
        Play.Run("press LevelsUIManager.WatchHealthVideo");
        Assert.Equal(100, motor.currentHealth);
        Assert.True(timer.TimesUp);
        motor.currentHealth = 0;
        Play.Run("press LevelsUIManager.WatchVideo");
        Assert.False(timer.TimesUp);
        Assert.Equal(0, motor.currentHealth);
    }

    [Fact]
    public void TimerCountsDownAndTimesUpOnce()
    {
        Play.Level(1, 0, Play.CloseInfo, "wait 1");
        // The display shows whole seconds left of a 100 second limit as minutes and seconds with
        // two digits each; for example, 98.9 seconds left truncates to 98 and shows as 01:38.
        int left = (int)(100 - Time.timeSinceLevelLoad);
        Assert.Equal((left / 60).ToString("00") + ":" + (left % 60).ToString("00"), Play.Get<Text>("Timer/Time").text);
        // Resume closes the offer without a video. The clock then holds at 00:00 with TimesUp set,
        // and the offer does not appear a second time.
        Play.Run("set Timer.LevelTime 1", "wait 2.5", "press LevelsUIManager.Resume", "wait 2");
        Assert.True(Play.Get<Timer>("Timer").TimesUp);
        Assert.Equal("00:00", Play.Get<Text>("Timer/Time").text);
        Assert.False(Play.Active("TimeRewardedVideoScreen"));
    }

    [Fact]
    public void BestTimeKeepsTheShorterAndTreatsZeroAsNoRecord()
    {
        Play.Level(1, 0, Play.CloseInfo, "wait 3");
        Timer timer = Play.Get<Timer>("Timer");
        int now = (int)Time.timeSinceLevelLoad;
        // Each case stores a previous best and then saves. A stored 0 counts as no record and is
        // replaced by now, a shorter stored 1 is kept, and a longer now+50 gives way to now.
        foreach ((int stored, int kept) in new[] { (0, now), (1, 1), (now + 50, now) })
        {
            PlayerPrefs.SetInt("levelTimeValue1", stored);
            timer.SetLevelCompleteTime();
            Assert.Equal(kept, Play.Pref("levelTimeValue1"));
        }
        // The expected text assumes now is below 10, which the 3 second wait gives, so 3 shows as
        // 00:03.
        Assert.Equal("00:0" + now, Play.Get<Text>("BestTime").text);
    }

    [Fact]
    public void HitsCostOneStarPerArming()
    {
        Play.Level(1, 0, Play.CloseInfo);
        StarController stars = Play.Get<StarController>("StoryMode");
        // The first hit changes nothing because hit checking is not armed. After shouldCheckHit is
        // set, the next hit removes one star and the one after it removes none, so each lost star
        // needs a fresh arming.
        stars.HitDetected();
        Play.Run("set StarController.shouldCheckHit true");
        stars.HitDetected();
        stars.HitDetected();
        Assert.Equal(new[] { true, true, false }, Play.Stars("HUD"));
        // At 10 seconds, time alone would earn three stars, so a saved 2 shows the star lost to
        // the hit carries into the saved count.
        Time.timeSinceLevelLoad = 10;
        stars.SaveStars();
        Assert.Equal(2, Play.Pref("StarLevel1"));
    }

    [Fact]
    public void StarThresholdsFollowTimeLeft()
    {
        Play.Level(1, 0, Play.CloseInfo);
        StarController stars = Play.Get<StarController>("StoryMode");
        // ResetStars runs for each case so every time is judged from a full set: 10 seconds earns
        // 3 stars, 30 earns 2, 60 earns 1 and 80 earns none.
        foreach ((float time, int count) in new[] { (10f, 3), (30f, 2), (60f, 1), (80f, 0) })
        {
            Time.timeSinceLevelLoad = time;
            stars.ResetStars();
            stars.SaveStars();
            Assert.Equal(count, Play.Pref("StarLevel1"));
        }
    }

    [Fact]
    public void ParkingFillsTheBarAndMovesOn()
    {
        // The Van entering the spot shows the parking bar. Within a second the fill reaches at
        // least 0.7, the bar hides and every task is complete.
        Play.Level(1, 0, Play.CloseInfo, "trigger Van ParkingSpot");
        Assert.True(Play.Active("ParkingBar"));
        Play.Run("wait 1");
        Assert.False(Play.Active("ParkingBar"));
        Assert.True(Play.Get<Image>("Fill").fillAmount >= 0.7f);
        Assert.True(CurrentLevel.areAllTasksComplete);
    }

    [Fact]
    public void OnFootSpotsBlinkThenFinishTheLevel()
    {
        // On level 2 the Character on foot makes the spot show a blink panel for about a second
        // and then moves to task 4. A second visit completes the tasks with no completion wait,
        // and the complete screen appears within 3 seconds.
        Play.Level(2, 0, Play.CloseInfo, "trigger Character ParkingSpot");
        Assert.True(Play.Active("BlinkPanel"));
        Play.Run("wait 1.2");
        Assert.False(Play.Active("BlinkPanel"));
        Assert.Equal(4, CurrentLevel.currentTaskNo);
        Play.Run("trigger Character ParkingSpot");
        Assert.True(CurrentLevel.areAllTasksComplete);
        Assert.Equal(0, GameController.instance.m_levelController.levelCompleteWaitTime);
        Play.Run("wait 3");
        Assert.True(Play.Active("LevelCompleteScreen"));
    }

    [Fact]
    public void ParkingNeedsAlignmentEitherWayRoundCloseAndStill()
    {
        // Each call reloads level 1, turns the spot and van about the vertical axis, puts the van
        // sideways from the spot at its z, and gives it sideways speed. It then calls
        // OnTriggerStay once and reports parking as started when the bar shows.
        bool Parks(float spotYaw, float vanYaw, float offset, float speed)
        {
            Play.Level(1, 0, Play.CloseInfo);
            GameObject spot = Play.Obj("ParkingSpot"), van = Play.Obj("Van");
            spot.transform.rotation = Quaternion.Euler(0, spotYaw, 0);
            van.transform.position = new Vector3(offset, 0, spot.transform.position.z);
            van.transform.rotation = Quaternion.Euler(0, vanYaw, 0);
            van.GetComponent<Rigidbody>().velocity = new Vector3(speed, 0, 0);
            spot.GetComponent<ParkingController>().OnTriggerStay(van.GetComponent<Collider>());
            return Play.Active("ParkingBar");
        }
        // Spot 90 with van 0 or 180 parks, a 90 degree gap either way, while van 45 does not. Spot
        // 10 with van 275 differs by 265 degrees, or 95 the short way, and still parks, so a few
        // degrees off 90 are accepted across the wrap at 360.
        Assert.True(Parks(90, 0, 0, 0));
        Assert.True(Parks(90, 180, 0, 0));
        Assert.False(Parks(90, 45, 0, 0));
        Assert.True(Parks(10, 275, 0, 0));
        // Even when aligned, a sideways offset of 3.5 units or a speed of 0.3 each stops parking.
        Assert.False(Parks(90, 0, 3.5f, 0));
        Assert.False(Parks(90, 0, 0, 0.3f));
    }
}
