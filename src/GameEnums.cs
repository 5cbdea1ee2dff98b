/*
 * The game's enums. ScreenName names the in-level dialog screens. Task names the task kinds that a
 * level's children are named after; none is the default, which marks a child that is not a task
 * and the sentinel after the last task. PlayerName is the on-foot character first, then one value
 * per vehicle in vehicle order. SteeringMode follows the order of the steering options.
 */
public enum ScreenName
{
    none,
    TimesUpScreen,
    GameOverScreen,
    BulletRewardedVideoScreen,
    TimeRewardedVideoScreen,
    LevelCompleteScreen,
    LastLevelCompleteScreen,
    PopUpScreen,
    RateUsScreen,
    PauseScreen
}

public enum Task { none, Info, Parking }

public enum PlayerName { Player, Van, Bus }

public enum SteeringMode { Button = 0, Tilt = 1 }
