/*
 * Main menu. On Awake it loads two interstitial slots and starts GameAnalytics, then shows the
 * menu with a banner. Opening the menu shows slot 0's interstitial, including on return from
 * settings or a declined exit, while the exit prompt shows slot 1. Reaching exactly 10 unlocked
 * levels sets the hasOpenWorldMode flag.
 */
using UnityEngine;
using GameAnalyticsSDK;
public class MainMenuController : MonoBehaviour {
	
	public GameObject SettingScreen;
	public GameObject ExitScreen;
	public GameObject MainMenuScreen;

	public GameObject RemoveAdsButton;
	public GameObject UnlockAllButton;

	void Awake()
	{
		AdsManager.LoadInterstitial(0);
		AdsManager.LoadInterstitial(1);

		GameAnalytics.Initialize();
	}
	// Use this for initialization
	void Start () {
		SettingScreen.SetActive(false);
		ExitScreen.SetActive(false);
		// Exact equality: only a count of 10 sets the flag, and it is never cleared here.
		if(PlayerPrefs.GetInt("LevelsUnlocked")==10)
		{
			PlayerPrefs.SetInt("hasOpenWorldMode",1);
		}
		OpenMainMenu();
		AdsManager.ShowBanner();
	}

	#region Button Functions
	public void Play()
	{
		SceneController.instance.NextScene();
	}

	public void Settings(bool shouldClose)
	{
		if(shouldClose)
		{
			SettingScreen.SetActive(false);
			OpenMainMenu();
		}
		else
		{
			SettingScreen.SetActive(true);
			CloseMainMenu();
		}
	}

	public void OpenMainMenu()
	{
		MainMenuScreen.SetActive(true);
		AdsManager.ShowInterstitial(0);
	}

	public void CloseMainMenu()
	{
		MainMenuScreen.SetActive(false);
	}
	public void Exit()
	{
		CloseMainMenu();
		ExitScreen.SetActive(true);
		AdsManager.ShowInterstitial(1);
	}

	public void RateUs()
	{
		GameConstants.RateUs();
	}

	public void MoreAppsYes()
	{
		GameConstants.MoreAppsLink();
	}

	public void DoExit()
	{
		Application.Quit();
	}

	public void DontExit()
	{
		ExitScreen.SetActive(false);
		OpenMainMenu();
	}
	#endregion
}
