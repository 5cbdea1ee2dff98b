/*
 * Level-select screen. It reads LevelsUnlocked from PlayerPrefs, starting it at 1, marks the
 * selected level, shows locks past the unlocked count and puts a rewarded-video badge on the first
 * locked level. Picking an unlocked level stores it in SceneController.currentLevel and shows the
 * Next button. A completed rewarded video, or a direct call when no ConsoliAds instance exists,
 * raises LevelsUnlocked by one and rebuilds the view. The reward handler is subscribed only while
 * the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelMenuController : MonoBehaviour {

	public GameObject content;
	public GameObject NextButton;
	public GameObject VideoNotAvailableScreen;
	[HideInInspector]
	public GameObject[] contentLevels;
	int levelsUnlocked;
	float speed=5;
	/// <summary>
	/// selected is a 1-based level number; the other values are child indexes inside each level
	/// item.
	/// </summary>
	int selected=1,
		selected_index=1,
		rewardedVideo_index=2,
		locks_index=3,
		stars_index=4,
		time_index=5;
	bool hasChanged=true;

	public GameObject UnlockPreviousLevelScreen;

	#region Unity Functions

	void Awake()
	{
		AdsManager.LoadInterstitial(2);
		AdsManager.LoadRewardedVideo(2);
	}

	void RegisterRewardCallBack()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoCompleted;
	}

	void UnRegisterRewardCallBack()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoCompleted;
	}



	void onRewardedVideoCompleted (){			
		// The reward is granted only while PluginsInitialization.isRewarded is false, and the flag
		// is then set, so repeat completion events grant nothing until it is cleared.
		if(!PluginsInitialization.isRewarded)
		{
			Debug.Log("onRewardedVideoCompleted-LS-ISS");
			GetReward();
			PluginsInitialization.isRewarded=true;
		}
	}

	void OnEnable()
	{
		RegisterRewardCallBack();
	}

	void OnDisable()
	{
		UnRegisterRewardCallBack();
	}

	#endregion

	// Use this for initialization
	void Start ()
	{
		CloseVideoNotAvailableScreen();
		CloseUnlockLevelScreen();
		if(!PlayerPrefs.HasKey("LevelsUnlocked"))
		{
			PlayerPrefs.SetInt("LevelsUnlocked",1);
		}
		// Level items are the content's children in order, so child i is level i+1; each shows
		// its saved stars and best time.
		contentLevels=new GameObject[content.transform.childCount];
		for(int i=0;i<contentLevels.Length;i++)
		{
			contentLevels[i]=content.transform.GetChild(i).gameObject;
			SetStars(contentLevels[i].transform.GetChild(stars_index).gameObject,i);
			SetTime(contentLevels[i].transform.GetChild(time_index).GetComponent<Text>(),PlayerPrefs.GetInt("levelTimeValue"+(i+1).ToString()));
		}
		Initialize ();
		AdsManager.ShowInterstitial(2);
	}

	void Initialize()
	{
		levelsUnlocked=PlayerPrefs.GetInt("LevelsUnlocked");
		// Opening or refreshing the screen selects the highest unlocked level.
		selected=levelsUnlocked;
		LockView();
		LockLevels(); 
	}

	void LockLevels ()
	{
		for (int i = 0; i < contentLevels.Length; i++) 
		{
			contentLevels[i].transform.GetChild(selected_index).gameObject.SetActive(i == selected-1);
		}

		// Selecting a locked level hides Next and leaves currentLevel at its previous value.
		if(selected<= levelsUnlocked)
		{
			SceneController.instance.currentLevel = selected;
			NextButton.SetActive(true);
		}

		else
		{
			NextButton.SetActive(false);
		}
	}

	public void LockView()
	{
		for(int i=0;i<contentLevels.Length;i++)
		{
			// Example: with 3 unlocked of 10 and selected 3, items 0 to 2 are unlocked and items 3
			// to 9 are locked. Item 3 then swaps its lock for the video badge. When every level is
			// unlocked, no badge is shown.
			if(i<=selected-1)
			{
				contentLevels[i].transform.GetChild(rewardedVideo_index).gameObject.SetActive(false);
				contentLevels[i].transform.GetChild(locks_index).gameObject.SetActive(false);
			}
			else
			{
				contentLevels[i].transform.GetChild(rewardedVideo_index).gameObject.SetActive(false);
				contentLevels[i].transform.GetChild(locks_index).gameObject.SetActive(true);
			}
		}
		if(levelsUnlocked<contentLevels.Length)
		{
			contentLevels[levelsUnlocked].transform.GetChild(locks_index).gameObject.SetActive(false);
			contentLevels[levelsUnlocked].transform.GetChild(rewardedVideo_index).gameObject.SetActive(true);
		}
	}

	public void SetTime(Text timeText,int _time)
	{
		int _timeSeconds = _time % 60;
		int _timeMinutes = _time / 60;
		
		string min;
		if(_timeMinutes < 10)
			min = "0" + _timeMinutes;
		else
			min = "" + _timeMinutes;
		
		string sec;
		if(_timeSeconds < 10)
			sec = "0" + _timeSeconds;
		else
			sec = "" + _timeSeconds;

		Debug.Log("timeText:"+timeText);
		timeText.text = min + ":" + sec;
	}

	public void SetStars(GameObject StarUI,int index)
	{
		// The stored count minus one is the last lit index: 2 stars lights children 0 and 1, and a
		// missing key reads 0, giving -1, so all stars are off.
		int noOfStars =PlayerPrefs.GetInt("StarLevel"+(index+1).ToString())-1;
		for(int i =0;i<StarUI.transform.childCount;i++)
		{
			if(i<=noOfStars && noOfStars >=0)
				StarUI.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
			else
				StarUI.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
		}
	}

	#region Button Functions
	public void SelectLevel(int levelNo)
	{
		selected = levelNo;
		LockLevels();
	}

	public void HighlightLevel(int levelNo)
	{
		selected = levelNo;
		LockLevels();
	}

	public void NextScene()
	{
		SceneController.instance.NextScene();
	}

	public void PreviousScene()
	{
		SceneController.instance.PreviousScene();
	}

	public void WatchVideo()
	{
		Debug.Log("WatchVideo");
		if(ConsoliAds.Instance)
		{
			AdsManager.ShowRewardedVideo(2);
		}
		else
		{
			GetReward();
		}
	}

	public void GetReward()
	{
		// The saved count rises by one only if it has not already passed this screen's count and
		// more levels exist. Initialize then reloads it and moves the selection to the new level.
		if(PlayerPrefs.GetInt("LevelsUnlocked")<levelsUnlocked+1 && levelsUnlocked<contentLevels.Length)
		{
			PlayerPrefs.SetInt("LevelsUnlocked",levelsUnlocked+1);
		}
		Initialize();
	}


	public void NoRewardForUser()
	{
		VideoNotAvailableScreen.SetActive(true);
	}

	public void CloseVideoNotAvailableScreen()
	{
		VideoNotAvailableScreen.SetActive(false);
	}
	#endregion

	#region PopUp Screens
	public void OpenUnlockLevelScreen()
	{
		UnlockPreviousLevelScreen.SetActive(true);
	}
	
	public void CloseUnlockLevelScreen()
	{
		UnlockPreviousLevelScreen.SetActive(false);
	}
	#endregion
}
