/*
 * Drives the in-level dialog screens. Each screen object has an isActive flag, and the six
 * end-of-play screens (time up, game over, the two rewarded-continue screens and the two
 * level-complete screens) block one another: none of them is flagged or shown while another is
 * flagged or visible. LockScreens shows a screen and also fires the rate prompt, interstitials,
 * sounds and analytics; Resume clears the flags, hides all screens and restores time and sound.
 * Pauses set Time.timeScale to 0, and rewarded-video results arrive through a static ConsoliAds
 * event subscribed while enabled. Button handlers also drive the current vehicle's
 * LightsController and toggle HUD groups.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;
using Invector;
using Invector.CharacterController;
using System.Collections;
using System.Collections.Generic;

//Manages in game UI Screens
public class LevelsUIManager : MonoBehaviour {

    public  GameObject    changeTaskButton;
    public  Canvas[]      Canvases;
    /// <summary>
    /// Each entry pairs a ScreenName with its object and an isActive flag. Lookups return the first
    /// entry with a matching name. Each of the six end-of-play screens needs an entry, because the
    /// blocking check reads its object.
    /// </summary>
    public  DialogScreen[]          Screens;     // List of Dialog screens
    public  Timer         _timer;
    /// <summary>
    /// Set by WatchHealthVideo and cleared by WatchVideo; the rewarded-video callback grants the
    /// health reward while this is true and the time reward otherwise.
    /// </summary>
    public bool isHealthReward;
    public  ResetBlink blinkPanel;    

    [HideInInspector]
    public ScreenName currentScreen = ScreenName.none;

    /// <summary>
    /// Set in Awake by the first instance only; other scripts reach the manager through it.
    /// </summary>
    public static LevelsUIManager instance = null;
    [HideInInspector]
	public bool isRateUsActive = true;


    [Space(5)]
    public Image ParkingBarImage;

    [Header("Parking Bar")]
    public GameObject ParkingBar;
    public  Image healthBar;


    #region Platform Objects
    public GameObject[]       VehicleUI;
    public GameObject[]       StoryModeUI;
    public GameObject[]       OpenWorldUI;
    public GameObject         minimapCanvas;
    public GameObject         infoPanel;
    public GameObject WeaponSelectionDialog;
    [Space(10)]    public Transform weaponsUIParent;
    public Transform shieldsUIParent;
    #endregion

    #region _VehicleController
    [Space(10)]public GameObject DetailedControlsUI;
    [Space(10)]
    [Header("Indicators")]
    public GameObject LeftIndicatorOnButton;
    public GameObject RightIndicatorOnButton;
    public GameObject BothIndicatorOnButton;
    [Space(10)]
    [Header("Head Lights")]
    public GameObject HeadLightsOnButton;
    #endregion

    /// <summary>
    /// Searches the children on every access and skips inactive ones, so it gives null while the
    /// camera-angle UI is inactive.
    /// </summary>
    public MultipleCameraAnglesUI m_multipleCameraAngles
    { get { return GetComponentInChildren<MultipleCameraAnglesUI>(false);} }

    void Awake()
    {
        if(changeTaskButton)
        {
            changeTaskButton.SetActive(false);
        }

        if (instance == null) instance = this;
        // Preloads interstitial slot 4, which Pause shows, and interstitial and rewarded slot 5,
        // which the end-of-play screens and continue videos use.
        AdsManager.LoadInterstitial(4);
        AdsManager.LoadInterstitial(5);
        AdsManager.LoadRewardedVideo(5);
    }

    void RegisterRewardCallBack()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;

    }

    void UnRegisterRewardCallBack()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
    }
	/// <summary>
	/// Grants the health or the time continue, and only when PluginsInitialization.isRewarded is
	/// still false. It then sets that flag, so later events grant nothing until the flag is
	/// cleared again.
	/// </summary>
	void onRewardedVideoCompleted()
	{
		Debug.Log ("onRewardedVideoCompletedXXX:PluginsInitialization.isRewarded:" + PluginsInitialization.isRewarded);
		if (!PluginsInitialization.isRewarded) 
		{
			Debug.Log("onRewardedVideoCompleted-GP-ISS");
			RewardedVideoComp();
			PluginsInitialization.isRewarded = true;
		}
	}

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the static event from calling into
    /// this manager while it is disabled.
    /// </summary>
    void OnEnable()
    {
        RegisterRewardCallBack();
    }

    void OnDisable()
    {
        UnRegisterRewardCallBack();
    }

    void RewardedVideoComp()
    {

        if (isHealthReward)
            GetHealthReward();
        else
            GetReward();
      
    }

	// Use this for initialization
	void Start () {
      
    }

    #region _Screen Management
    //Lock or Unlock Canvases
    public void LockCanvases(bool shouldEnable)
    {
        // Only the Canvas components are toggled, so the GameObjects and their children keep their
        // own active state.
        for (int i = 0; i < Canvases.Length; i++)
            Canvases[i].enabled = shouldEnable;
    }

    /// <summary>
    /// Time continue: clears both time screens' flags, marks the timer as not expired and sets
    /// LevelTime to 120 seconds past the current level time (300 s into the level gives 420), then
    /// resumes play.
    /// </summary>
    public void GetReward()
    {
        instance.setIsScreenActive(ScreenName.TimesUpScreen, false);
        instance.setIsScreenActive(ScreenName.TimeRewardedVideoScreen, false);
        GameController.instance.m_levelController._timerScript.TimesUp = false;
        GameController.instance.m_levelController._timerScript.LevelTime = Time.timeSinceLevelLoad + 120;
        Resume();
    }

    public void GetHealthReward()
    {
        // Health continue: clears the game-over and health-video flags, restores the player's
        // vThirdPersonMotor health to 100 and resumes.
        instance.setIsScreenActive(ScreenName.GameOverScreen, false);
        instance.setIsScreenActive(ScreenName.BulletRewardedVideoScreen, false);
        Debug.Log("Set this");
        GameController.instance.m_playerController.m_player.GetComponent<vThirdPersonMotor>().currentHealth = 100;
        Resume();
    }

    public void NoRewardForUser()
    {
        // Declining the time continue falls back to the time-up screen, shown without hiding other
        // screens.
        LockScreens(ScreenName.TimesUpScreen, false);
    }

    public void NoHealthRewardForUser()
    {
        // The video screen's flag is cleared first so it does not block the game-over screen from
        // being flagged and shown.
        setIsScreenActive(ScreenName.BulletRewardedVideoScreen, false);
        LockScreens(ScreenName.GameOverScreen, false);

    }

    public void PopUpScreenOk()
    {
        // Hides the pop-up without touching any flag; LockScreens schedules this 2 seconds after
        // the pop-up opens.
        DeactiveScreen(ScreenName.PopUpScreen);
    }

    /// <summary>
    /// Get Screen object with ScreenName
    /// </summary>
    /// <param name="_uiName"></param>
    /// <returns></returns>
    public GameObject getScreenObject(ScreenName _uiName)
    {
        // Returns the first entry with this name, or null when there is none.
        for (int i = 0; i < Screens.Length; i++)
        {
            if (Screens[i]._ScreenName == _uiName)
            {
                return Screens[i].ScreenObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Get bool value of is screen active
    /// </summary>
    /// <param name="_uiName"></param>
    /// <returns></returns>
    public bool getIsScreenActive(ScreenName _uiName)
    {
        // Reads the stored flag, not the object's visibility; false when no entry matches.
        for (int i = 0; i < Screens.Length; i++)
        {
            if (Screens[i]._ScreenName == _uiName)
            {
                return Screens[i].isActive;
            }
        }
        return false;
    }

    /// <summary>
    /// Only the six end-of-play screens are ever flagged; for any other name the call does nothing.
    /// A change, whether to true or to false, is also dropped while a different end-of-play screen
    /// is flagged or visible. For example, clearing GameOverScreen fails while LevelCompleteScreen
    /// is showing.
    /// </summary>
    public void setIsScreenActive(ScreenName _uiName, bool _isActive)
    {
        for (int i = 0; i < Screens.Length; i++)
        {
            if (Screens[i]._ScreenName == _uiName)
            {
                if(_uiName == ScreenName.TimesUpScreen ||
                   _uiName == ScreenName.GameOverScreen ||
                   _uiName == ScreenName.BulletRewardedVideoScreen ||
                   _uiName == ScreenName.TimeRewardedVideoScreen ||
                   _uiName == ScreenName.LevelCompleteScreen ||
                   _uiName == ScreenName.LastLevelCompleteScreen)
                {
                    if(!isAnotherScreenActiveInHierarchy(_uiName))
                    {
                        Screens[i].isActive = _isActive;
                        break;
                    }
                }
                
            }

        }
    }

    /// <summary>
    /// Acivates ui state       
    /// </summary>
    /// <param name="_screenName"></param>
    /// <param name="shouldHideOtherScreens"></param>
    public void LockScreens(ScreenName _screenName, bool shouldHideOtherScreens, float showInTime = 0)
    {
        
        // For an end-of-play screen this flag can fail when another such screen is up; for other
        // names it does nothing.
        setIsScreenActive(_screenName, true);


        for (int i = 0; i < Screens.Length; i++)
        {

            if (Screens[i]._ScreenName == _screenName)
            {
                



                if( _screenName == ScreenName.TimesUpScreen ||
                    _screenName == ScreenName.GameOverScreen ||
                    _screenName == ScreenName.BulletRewardedVideoScreen ||
                    _screenName == ScreenName.TimeRewardedVideoScreen ||
                    _screenName == ScreenName.LevelCompleteScreen ||
                    _screenName == ScreenName.LastLevelCompleteScreen)
                {
                    // Its own flag, set just above, does not count, since the check skips the
                    // screen being asked about.
                    if(!isAnotherScreenActiveInHierarchy(_screenName))
                    {
                        Screens[i].ScreenObject.SetActive(true);
                        OpenRateUs();
                    }
                    

                }
                else
                {
                    // Other screens, such as pause or the rate prompt, are shown unconditionally.
                    Screens[i].ScreenObject.SetActive(true);

                    if (_screenName == ScreenName.PopUpScreen)
                    {
                        // Invoke runs on scaled time, so the auto-close waits while Time.timeScale
                        // is 0.
                        Invoke("PopUpScreenOk", 2f);
                    }

                }

                // The interstitial plays whether or not the blocking check let the screen appear;
                // the two rewarded-video screens never trigger it.
                if (_screenName == ScreenName.TimesUpScreen ||
                    _screenName == ScreenName.GameOverScreen ||
                    _screenName == ScreenName.LevelCompleteScreen ||
                    _screenName == ScreenName.LastLevelCompleteScreen)
                {
                    AdsManager.ShowInterstitial(5);
                }


            }
            else if (shouldHideOtherScreens)
            {
                // Every other screen object is hidden, but their flags are left as they are.
                Screens[i].ScreenObject.SetActive(false);
            }
            

        }
       
		// Sounds and analytics run even when the blocking check kept an end-of-play screen hidden.
		StartCoroutine (PlayScreenSounds (_screenName));
    }

    /// <summary>
    /// Opens the rate prompt over the current screen, only on level 5 and only while the RateUs key
    /// is missing from PlayerPrefs. isRateUsActive is not consulted here.
    /// </summary>
    public void OpenRateUs()
    {
		int level = SceneController.instance.currentLevel;
    if (level == 5) {
			if (!PlayerPrefs.HasKey ("RateUs")) {
     						 LockScreens (ScreenName.RateUsScreen, false);
     				     }
    }
}

    /// <summary>
    /// Plays the matching sound and logs a GameAnalytics progression event. Its id is modeNumber
    /// times the child count of this object's first child, plus currentLevel: mode 1, 10 children
    /// and level 3 give 13. Other screen names do nothing.
    /// </summary>
    public IEnumerator PlayScreenSounds(ScreenName _screenName)
    {
        yield return new WaitForSeconds(0f);
        if (_screenName == ScreenName.GameOverScreen)
        {
            SoundManager.instance.SetLevelFailSound();
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "Level:", ((SceneController.instance.modeNumber * transform.GetChild(0).childCount) + SceneController.instance.currentLevel).ToString());
        }
        if (_screenName == ScreenName.TimesUpScreen)
        {
            SoundManager.instance.SetTimesUpSound();
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "Level:", ((SceneController.instance.modeNumber * transform.GetChild(0).childCount) + SceneController.instance.currentLevel).ToString());
        }
        if (_screenName == ScreenName.LevelCompleteScreen || _screenName == ScreenName.LastLevelCompleteScreen)
        {
            SoundManager.instance.SetLevelCompleteSound();
            GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "Level:", ((SceneController.instance.modeNumber * transform.GetChild(0).childCount) + SceneController.instance.currentLevel).ToString());
        }
    }

    /// <summary>
    /// Hides every entry with this name but leaves its flag set, so a flagged end-of-play screen
    /// can still block others.
    /// </summary>
    public void DeactiveScreen(ScreenName _screenName)
    {
        for (int i = 0; i < Screens.Length; i++)
        {
            if (Screens[i]._ScreenName == _screenName)
                Screens[i].ScreenObject.SetActive(false);
        }
    }
    #endregion


    #region ScreenButtonCalls

    public void GotoMainMenu()
    {
        // Time.timeScale is global and survives scene loads, so it is restored before leaving a
        // paused level.
        Time.timeScale = 1.0f;
        SceneController.instance.GotoMainMenu();
    }

    public void Restart()
    {
        // Restored for the same reason as in GotoMainMenu.
        Time.timeScale = 1.0f;
        SceneController.instance.ReloadScene();
    }

    /// <summary>
    /// Clears the end-of-play flags first, then hides every screen through LockScreens(none, true),
    /// which flags nothing and plays no sound for none. Time and sound are restored afterwards.
    /// </summary>
    public void Resume()
    {
        DeactivateScreens();
        
        Debug.Log("Resume");
        Time.timeScale = 1.0f;
        LockScreens(ScreenName.none, true);
        if (SoundManager.instance)
        {
            SoundManager.instance.MuteSounds(false);
            SoundManager.instance.MuteMusicSounds(false);
        }
    }

    /// <summary>
    /// Tries to clear each end-of-play flag in turn. Each clear is skipped while a different
    /// end-of-play screen is still flagged or visible, so when two are flagged at once neither
    /// clears.
    /// </summary>
    public void DeactivateScreens()
    {
        setIsScreenActive(ScreenName.GameOverScreen, false);
        setIsScreenActive(ScreenName.BulletRewardedVideoScreen, false);
        setIsScreenActive(ScreenName.TimesUpScreen, false);
        setIsScreenActive(ScreenName.TimeRewardedVideoScreen, false);
        setIsScreenActive(ScreenName.LevelCompleteScreen, false);
        setIsScreenActive(ScreenName.LastLevelCompleteScreen, false);
    }
    //InGame and Levelcomplete
    public void GotoNextLevel()
    {
        // The level index is raised before PreviousScene is called.
        SceneController.instance.currentLevel++;
        SceneController.instance.PreviousScene();
    }

    public void RateUs()
    {
        GameConstants.RateUs();
    }

    public void RateUsLikeIt()
    {
        RateUsDismiss();
        RateUs();
    }

    public void RateUsDismiss()
    {
        // Hides the prompt; RateUsScreen has no flag to clear, since only end-of-play screens are
        // ever flagged.
        isRateUsActive = false;
        DeactiveScreen(ScreenName.RateUsScreen);
    }


    /// <summary>
    /// Pause used for video
    /// </summary>
    public void PauseGameforVideo()
    {
        // Mutes sound and freezes time without showing any screen; Resume undoes both.
        Debug.Log("pause game for video");
        SoundManager.instance.MuteSounds(true);
        SoundManager.instance.MuteMusicSounds(true);
        Time.timeScale = 0;
        Debug.Log("Time.timeScale:" + Time.timeScale);
    }

    public void Pause()
    {
        // Order: mute, show the pause screen exclusively, request interstitial slot 4, then freeze
        // time.
        Debug.Log("PAUSE HERE");

        
        if (SoundManager.instance)
        {
            SoundManager.instance.MuteSounds(true);
            SoundManager.instance.MuteMusicSounds(true);
        }
        LockScreens(ScreenName.PauseScreen, true);
        AdsManager.ShowInterstitial(4);

        Time.timeScale = 0;
    }

    public void DismissRewardedVideoScreen()
    {
        // Resume first clears flags and hides everything, so the time-up screen shown next is not
        // blocked; time keeps running behind it.
        Resume();
        NoRewardForUser();
    }

    public void DismissHealthRewardedVideoScreen()
    {
        // Same order as DismissRewardedVideoScreen, ending on the game-over screen.
        Resume();
        NoHealthRewardForUser();
    }

    public bool isAnotherScreenActiveInHierarchy(ScreenName ScName)
    {
        // True when any end-of-play screen other than ScName is flagged or visible; the checks run
        // in the order listed and stop at the first hit.
        Debug.Log("ScName:" + ScName + "is inside critical section");
        return checkOtherScreenActiveInHierarchy(ScreenName.LevelCompleteScreen, ScName) ||
			checkOtherScreenActiveInHierarchy(ScreenName.LastLevelCompleteScreen, ScName) ||
			checkOtherScreenActiveInHierarchy(ScreenName.TimesUpScreen, ScName) ||
			checkOtherScreenActiveInHierarchy(ScreenName.GameOverScreen, ScName) ||
			checkOtherScreenActiveInHierarchy(ScreenName.TimeRewardedVideoScreen, ScName) ||
			checkOtherScreenActiveInHierarchy(ScreenName.BulletRewardedVideoScreen, ScName) 
		;
    }

    public bool checkOtherScreenActiveInHierarchy(ScreenName anotherScName, ScreenName ScName)
    {
        // A screen counts when its flag is set or its object is active in the hierarchy, and it
        // never blocks itself. Asking for TimesUpScreen while LevelCompleteScreen is flagged gives
        // true.
        if(getIsScreenActive(anotherScName) || getScreenObject(anotherScName).activeInHierarchy)
        {
            return ScName != anotherScName;
        }


        return false;
    }

    public void ShowTimeRewardedScreen()
    {

        // Does nothing while another end-of-play screen is up; otherwise freezes time and shows
        // the time continue over the current screens.
        if (!isAnotherScreenActiveInHierarchy(ScreenName.TimeRewardedVideoScreen))
        {
            PauseGameforVideo();
            setIsScreenActive(ScreenName.TimesUpScreen, false);
            setIsScreenActive(ScreenName.TimeRewardedVideoScreen, true);
            LockScreens(ScreenName.TimeRewardedVideoScreen, false);
        }

    }

    public void ShowHealthRewardedScreen()
    {
        Debug.Log("mmmmmmm");
        // This check guards only the pause; the flag changes and LockScreens below always run,
        // each applying its own check.
        if (!isAnotherScreenActiveInHierarchy(ScreenName.BulletRewardedVideoScreen))
            PauseGameforVideo();
        setIsScreenActive(ScreenName.GameOverScreen, false);
        setIsScreenActive(ScreenName.BulletRewardedVideoScreen, true);

        LockScreens(ScreenName.BulletRewardedVideoScreen, false);

    }

    public void WatchVideo()
    {
        // Without a ConsoliAds instance the reward is granted at once, with no ad.
        isHealthReward = false;
        if (ConsoliAds.Instance)
        {
            AdsManager.ShowRewardedVideo(5);
        }
        else
        {
            GetReward();
        }
    }

    public void WatchHealthVideo()
    {
        // Set before the ad is shown so the completion callback grants health.
        isHealthReward = true;
        if (ConsoliAds.Instance)
        {
            AdsManager.ShowRewardedVideo(5);
        }
        else
        {
            GetHealthReward();
        }
    }

    public void ShowTimeRewardedVideoScreen()
    {
        _timer.SetLevelCompleteTime();
        // Invoke uses scaled time, so the screen waits 1 s of game time and stays closed while
        // Time.timeScale is 0.
        Invoke("ShowTimeRewardedScreen", 1f);
    }

    public void ShowHealthRewardedVideoScreen()
    {
        _timer.SetLevelCompleteTime();
        // Same delay rule as ShowTimeRewardedVideoScreen.
        Invoke("ShowHealthRewardedScreen", 1f);
    }

   

    #endregion

    public void ShowParkingBar(bool shouldShow)
    {
        
        Debug.Log("ParkingBar:"+ParkingBar+"ParkingBar.activeInHierarchy:" + ParkingBar.activeInHierarchy);
        // Acts only when the requested state differs from the current one, so repeated calls do
        // nothing.
        if((!ParkingBar.activeInHierarchy && shouldShow) || (ParkingBar.activeInHierarchy && !shouldShow))
        {
            Debug.Log("YEAH shouldShow:" + shouldShow);
            ParkingBar.SetActive(shouldShow);

       
            Debug.Log("shouldShow:" + shouldShow + "ParkingBar.activeInHierarchy:" + ParkingBar.activeInHierarchy);
            //If it is the last task, mark the Level Complete Screen active
            if (GameController.instance.m_levelController.m_level.isLastTask)
            {
                // On the last task a level-complete flag is set or cleared with the bar, which
                // blocks time-up and game-over screens meanwhile. With 10 level times, level 9
                // flags LevelCompleteScreen and level 10 flags LastLevelCompleteScreen.
                if(SceneController.instance.currentLevel < GameController.instance.m_levelController.levelTime.Length)
                {
                    Debug.Log("XX");
                    setIsScreenActive(ScreenName.LevelCompleteScreen, shouldShow);
                }
                else
                {
                    Debug.Log("YY");
                    setIsScreenActive(ScreenName.LastLevelCompleteScreen, shouldShow);
                }
            }
        }
        
    }
    #region _Indicators
    /// <summary>
    /// Lights controller script handles visual aspect
    /// This button calls Lights controller script to Switch on/off indicators
    /// </summary>
    public void LeftIndicatorOn(bool shouldTurnOn)
    {
        // Clearing all three button highlights first leaves at most one shown.
        ResetOnIndicators();
        LeftIndicatorOnButton.SetActive(shouldTurnOn);
        Debug.Log("ARRRRR:" + GameController.instance.m_playerController.Vehicles[SceneController.instance.currentVehicle].VehicleObject);
        // The lights belong to the entry at SceneController.instance.currentVehicle in the player
        // controller's Vehicles list.
        GameController.instance.m_playerController.Vehicles[SceneController.instance.currentVehicle].VehicleObject.GetComponent<LightsController>().SwitchLeftIndicator(shouldTurnOn);
    }

    public void RightIndicatorOn(bool shouldTurnOn)
    {
        ResetOnIndicators();
        RightIndicatorOnButton.SetActive(shouldTurnOn);
        GameController.instance.m_playerController.Vehicles[SceneController.instance.currentVehicle].VehicleObject.GetComponent<LightsController>().SwitchRightIndicator(shouldTurnOn);
    }

    public void BothIndicatorOn(bool shouldTurnOn)
    {
        ResetOnIndicators();
        BothIndicatorOnButton.SetActive(shouldTurnOn);
        LightsController _lc = GameController.instance.m_playerController.Vehicles[SceneController.instance.currentVehicle].VehicleObject.GetComponent<LightsController>();
        if (_lc)
        {
            _lc.SwitchBothIndicators(shouldTurnOn);
        }
    }

    void ResetOnIndicators()
    {
        LeftIndicatorOnButton.SetActive(false);
        RightIndicatorOnButton.SetActive(false);
        BothIndicatorOnButton.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Lights controller script handles visual aspect
    /// This button calls Lights controller script to Switch on/off head lights
    /// </summary>
    public void HeadLightsOn(bool shouldTurnOn)
    {

        // Headlights are independent of the indicators, so no reset is done here.
        HeadLightsOnButton.SetActive(shouldTurnOn);
        LightsController _lc = GameController.instance.m_playerController.Vehicles[SceneController.instance.currentVehicle].VehicleObject.GetComponent<LightsController>();
        if (_lc)
        {
            _lc.SwitchHeadLights(shouldTurnOn);
        }
    }

    public void EnableBlinkPanel()
    {
        blinkPanel.EnableBlinkPanel();
    }
    public void SetHealth(float current, float total)
    {

        // Fill is current over total, so 40 of 200 gives 0.2; total must be nonzero.
        healthBar.fillAmount = current / total;
    }

    public void ActivateVehicleUI(bool shouldEnable)
    {
        // Sets every object in the array to the same state; the two methods below work the same
        // way for their own arrays.
        for (int i = 0; i < VehicleUI.Length; i++)
        {
            VehicleUI[i].SetActive(shouldEnable);
        }
    }

    public void ActivateStoryModeUI(bool shouldEnable)
    {
        for (int i = 0; i < StoryModeUI.Length; i++)
        {
            StoryModeUI[i].SetActive(shouldEnable);
        }
    }

    public void ActivateOpenWorldUI(bool shouldEnable)
    {
        for (int i = 0; i < OpenWorldUI.Length; i++)
        {
            OpenWorldUI[i].SetActive(shouldEnable);
        }
    }

    public void CloseInfoPanel()
    {
        // Resumes normal time, re-enables the canvases, then advances the level task.
        infoPanel.SetActive(false);
        Time.timeScale = 1;
        LockCanvases(true);
        GameController.instance.m_levelController.ChangeTask();
    }

    public void OpenWeaponSelectionDialog()
    {
        // Freezes time while the dialog is open.
        Time.timeScale = 0;
        WeaponSelectionDialog.SetActive(true);
    }
}
