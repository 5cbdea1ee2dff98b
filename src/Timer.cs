/*
 * Counts down the level's time limit on screen as mm:ss. The first time it reaches zero, it asks
 * the UI to offer the time rewarded video. On completion, SetLevelCompleteTime keeps the smaller
 * of the stored best and the whole seconds elapsed, treating a stored 0 as no record, then writes
 * that best to every completion text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	[HideInInspector]
	public float LevelTime=100;
	[HideInInspector]
	public bool TimesUp;
	private int _timeMinutes;
	private int _timeSeconds;
	public GameObject[] LevelCompletelevelTime;

	// Use this for initialization
	void Start () {
		// Mode 1 deactivates the object, which stops OnGUI from running, but the rest of Start
		// still executes and reads the limit.
		if(SceneController.instance.modeNumber==1)
			gameObject.SetActive(false);

		LevelTime=GameController.instance.m_levelController.levelTime[SceneController.instance.currentLevel-1];
	}

	void OnGUI()
	{
		// The cast truncates, so 12.7 s left shows 00:12; after zero the value stays at 0 and
		// TimesUp blocks repeat calls.
		int _time = (int) (LevelTime - Time.timeSinceLevelLoad);
		if(_time < 0)
			_time = 0;
		SetTime(transform.GetChild(0).gameObject.GetComponent<Text>(),_time);

		if(_time <= 0 && !TimesUp)
		{
			TimesUp=true;
			LevelsUIManager.instance.ShowTimeRewardedVideoScreen();
		}
	}

	public void SetLevelCompleteTime()
	{ 
		Debug.Log("WHY YOU DOING THIS");
		int levelTime=(int)Time.timeSinceLevelLoad;
		if(PlayerPrefs.GetInt("levelTimeValue"+SceneController.instance.currentLevel.ToString())>levelTime || PlayerPrefs.GetInt("levelTimeValue"+SceneController.instance.currentLevel.ToString())==0)
		{
			PlayerPrefs.SetInt("levelTimeValue"+SceneController.instance.currentLevel.ToString(),levelTime);
		}
		ShowLevelCompleteTime();
	}

	public void ShowLevelCompleteTime()
	{
		Debug.Log("WHY YOU DOING THIS");
		for(int i=0;i<LevelCompletelevelTime.Length;i++)
		{
			Debug.Log("WISHSUSISHS");
			SetTime(LevelCompletelevelTime[i].GetComponentInChildren<Text>(),PlayerPrefs.GetInt("levelTimeValue"+SceneController.instance.currentLevel.ToString()));
		}
	}

	public void SetTime(Text timeText,int _time)
	{
		// Example: 125 gives 2 minutes and 5 seconds, shown as 02:05.
		_timeSeconds = _time % 60;
		_timeMinutes = _time / 60;
		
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
		
		timeText.text = min + ":" + sec;
	}
}
