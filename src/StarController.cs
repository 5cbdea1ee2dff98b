/*
 * Tracks a three-star rating for the current level. While shouldCheckHit is armed, a hit can cost
 * a star. SaveStars then removes more stars based on elapsed time, stores the count under a
 * per-level key and animates that many stars on the completion screen. It reads the level's time
 * limit from the LevelsController on the same GameObject and the level number from SceneController
 * at Start.
 */
using UnityEngine;

public class StarController : MonoBehaviour {

	int levelNumber;
	int StarCount=3;
	public GameObject Stars;
	public GameObject LevelCompleteStarUI;
	public bool isTimerStar=true;
	public GameObject TimerObject;

	public bool shouldCheckHit=false;

	#region Unity Functions

	// Use this for initialization
	void Start () {
		levelNumber=SceneController.instance.currentLevel;
		ResetStars();
	}

	#endregion


	#region Manager Functions

	public void ResetStars()
	{
		StarCount=3;
		if(Stars)
		{
			for(int i=0;i<Stars.transform.childCount;i++)
			{
				Stars.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
			}
		}
	}

	public void DecrementStars()
	{
		// Going from 3 to 2 hides icon index 2; below zero the count keeps dropping but no icon
		// changes.
		StarCount--;
		if(Stars)
			if(StarCount>=0 && StarCount<Stars.transform.childCount)
				Stars.transform.GetChild(StarCount).GetChild(0).gameObject.SetActive(false);
	}

	#endregion

	#region Update Functions

	// Update is called once per frame
	void Update () {		
	}

	#endregion

	#region External Events

	public void HitDetected()
	{
		if(!shouldCheckHit)
			return;

		// The flag is cleared before the decrement, so each arming costs at most one star however
		// many hits arrive.
		shouldCheckHit=false;
		DecrementStars();
	}

	#endregion


	#region Timer Star Functions

	public void SaveStars()
	{
		float levelTimeLimit=GetComponent<LevelsController>().levelTime[levelNumber-1];
		Debug.Log("levelTimeLimit:"+levelTimeLimit.ToString());
		Debug.Log("levelTimeLimit - Time.timeSinceLevelLoad):"+(levelTimeLimit- Time.timeSinceLevelLoad).ToString());

		// Example with a 100 s limit: the thresholds on remaining time are 75, 50 and 25.
		// Finishing at 30 s leaves 70, which gives 2 stars; finishing at 80 s leaves 20, which
		// cascades to 0. Each check needs the previous count, so a rating already lowered by a hit
		// skips the earlier checks.
		if((levelTimeLimit*3*0.25f>=(levelTimeLimit- Time.timeSinceLevelLoad))&& StarCount==3)
			StarCount=2;
		if((levelTimeLimit*2*0.25f>=(levelTimeLimit- Time.timeSinceLevelLoad))&& StarCount==2)
			StarCount=1;
		if((levelTimeLimit*1*0.25f>=(levelTimeLimit- Time.timeSinceLevelLoad))&& StarCount==1)
			StarCount=0;

		PlayerPrefs.SetInt("StarLevel"+SceneController.instance.currentLevel.ToString(),StarCount);
		
		Debug.Log("StarCount:"+StarCount);
		if(GameController.instance.m_levelController.shouldShowLevelCompleteStars)
		{
			// PlayStar1 to PlayStar3 are invoked by name at 0.5 s steps; a count of 0 plays none.
			for(int i=1;i<=StarCount;i++)
				Invoke("PlayStar"+i.ToString(),0.5f*i);
		}
	}

	void PlayStar1()
	{
		Debug.Log("PlayStar1");
		LevelCompleteStarUI.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
		Animator anim=LevelCompleteStarUI.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Animator>();
		anim.Play("Star_Anim");
	}
	void PlayStar2()
	{
		Debug.Log("PlayStar2");
		LevelCompleteStarUI.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
		Animator anim=LevelCompleteStarUI.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Animator>();
		anim.Play("Star_Anim");
	}
	void PlayStar3()
	{
		Debug.Log("PlayStar3");
		LevelCompleteStarUI.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
		Animator anim=LevelCompleteStarUI.transform.GetChild(2).GetChild(0).gameObject.GetComponent<Animator>();
		anim.Play("Star_Anim");
	}

	#endregion
}
