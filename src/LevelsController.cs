/*
 * Builds a task list for the selected level from the names of its children, then runs the tasks
 * one at a time. ChangeTask hides the finished task, advances currentTaskNo and shows the next
 * task. When the trailing Task.none slot is reached, it schedules LevelComplete. LevelComplete
 * unlocks the next level, opens the completion screen, saves stars, adds cash and records the
 * time. Level holds the arrays and the index, and its properties classify the slot the index is
 * on.
 */
using UnityEngine;
using UnityEngine.UI;
using System;



[System.Serializable]
public class DialogScreen
{

    public ScreenName _ScreenName;

    public GameObject ScreenObject;

    public bool isActive;
}


[System.Serializable]
public class Level
{
	public Task[] m_Tasks;
	public GameObject[] m_TaskObjects;
	/// <summary>
	/// -1 means no task has started; the first ChangeTask moves the index to 0.
	/// </summary>
	public int currentTaskNo = -1;

	public bool areAllTasksComplete
	{
		get
		{
			if (m_Tasks == null || currentTaskNo <= -1) 
			{
				return false;
			}


			// True only when the index is on the final slot and that slot is none, which is the
			// sentinel that SetTasks appends. Example: with 3 tasks the length is 4, so index 3
			// returns true.
			if (m_Tasks[currentTaskNo] == Task.none)
			{
				if (currentTaskNo == m_Tasks.Length - 1)
				{
					return true;
				} else {
					return false;
				}
			} else {

				return false;
			} 
		}
		 
			
	}

	public bool isLastTask
	{
		get
		{
			if (m_Tasks == null || currentTaskNo <= -1) 
			{
				return false;
			}


			// Looks one slot ahead, so currentTaskNo+1 must still be inside the array.
			if (m_Tasks[currentTaskNo+1] == Task.none)
			{
				if (currentTaskNo+1 == m_Tasks.Length - 1)
				{
					return true;
				} else {
					return false;
				}
			} else {

				return false;
			} 
		}
	}


	public bool isACharacter
	{
		get
		{
			if (m_Tasks == null || currentTaskNo <= -1) 
			{
				return false;
			}

			// True for a none slot that is not the final one; ChangeTask skips such slots by
			// advancing again.
			if (m_Tasks[currentTaskNo] == Task.none)
			{
				if ((currentTaskNo == m_Tasks.Length - 1))
				{
					return false;
				} else {
					return true;
				}
			} else {

				return false;
			} 

		}
	}

    public void InitializeLevel()
	{
		currentTaskNo = -1;
	}

  
}

public class LevelsController : MonoBehaviour
{
	[HideInInspector]
	public Level m_level;

    public float[] levelTime;
    public float[] levelHealth;
    [HideInInspector]
	public bool shouldShowLevelCompleteStars;
    public Timer _timerScript;
    [HideInInspector]
    public int currentLevel = 2;
    [HideInInspector]
    public float levelCompleteWaitTime=2f;
    public int[] EnvNoForEachLevel;


    LevelsUIManager m_levelUIManager;
   

    int totalLevels
    {

        get {
            return transform.childCount;
        }
    }


	void Start () 
	{
		m_levelUIManager = LevelsUIManager.instance;
		// currentLevel is 1-based, so child currentLevel-1 is the one activated.
		currentLevel = SceneController.instance.currentLevel;
		ActivateLevel();
	}



	void ActivateLevel()
	{
		
		for (int i = 0; i < transform.childCount; i++) {
			if (i == currentLevel-1) {
				SetTasks (transform.GetChild (i).gameObject);


				transform.GetChild (i).gameObject.SetActive (true);
			} else {
				transform.GetChild (i).gameObject.SetActive (false); 
			}
		}
		ChangeTask ();
	}


	public void SetTasks(GameObject currentLevelObject)
	{

		// Adds one extra slot for the none sentinel. For example, 3 children give arrays of length
		// 4, and m_TaskObjects[3] stays null.
		m_level.m_Tasks = new Task[currentLevelObject.transform.childCount+1];
		m_level.m_TaskObjects = new GameObject[currentLevelObject.transform.childCount+1];



		for (int i= 0; i < currentLevelObject.transform.childCount; i++) 
		{
			
			m_level.m_TaskObjects [i] = currentLevelObject.transform.GetChild (i).gameObject;


			for (int t = 0; t < Enum.GetValues (typeof(Task)).Length; t++) {
			


			
			// The first Task value, in enum order, whose name appears in the child's name wins,
			// and the matched object is hidden until its turn. A child that matches no value stays
			// active and keeps the array's default Task value.
			if (m_level.m_TaskObjects[i].name.Contains (Enum.GetValues(typeof(Task)).GetValue(t).ToString())) {
				m_level.m_Tasks [i] = (Task)Enum.GetValues (typeof(Task)).GetValue (t);
					m_level.m_TaskObjects [i].SetActive (false);

					break;

				}
			}

		}

		m_level.m_Tasks [currentLevelObject.transform.childCount] = Task.none;
	}

	public GameObject getCurrentTask
	{
		get
		{
		return m_level.m_TaskObjects[m_level.currentTaskNo];
		}
	}

	public void ChangeTask()
	{

		// After the first call, the parking bar from the finished task is hidden and its loader is
		// disabled.
		if (m_level.currentTaskNo != -1) 
		{
			m_levelUIManager.ShowParkingBar (false);
			m_levelUIManager.ParkingBar.GetComponent<ParkingBarLoaded> ().enabled = false;
		}
		if (m_level.currentTaskNo != -1 && m_level.isACharacter==false ) 
		{
			if (!m_level.areAllTasksComplete) {
				GameController.instance.ThirdPersonCamera.SetActive (true);
				GameController.instance.InfoCamera.SetActive (false);
			}
			// Hides the finished task object. The third-person camera is restored only if tasks
			// remain.
			m_level.m_TaskObjects[m_level.currentTaskNo].SetActive (false);
		}

	
		// After advancing, an inner none slot triggers a recursive call to skip it. The final none
		// slot hides the level-complete screen state and calls LevelComplete after 2.5 seconds.
		m_level.currentTaskNo++;

		if (m_level.isACharacter == false) 
		{
			if (!m_level.areAllTasksComplete) {
				m_level.m_TaskObjects [m_level.currentTaskNo].SetActive (true);
			} else {
				LevelsUIManager.instance.setIsScreenActive (ScreenName.LevelCompleteScreen, false);
				Invoke ("LevelComplete", 2.5f);
			}
		}
		else 
		{
			ChangeTask ();
		}
	}

	void LevelComplete()
	{
		// Unlocks the next level only when it raises the stored value and a next level exists. For
		// example, finishing level 3 of 5 with 3 stored saves 4.
		if (PlayerPrefs.GetInt ("LevelsUnlocked") < currentLevel+1 && currentLevel < transform.childCount) {
			PlayerPrefs.SetInt ("LevelsUnlocked", currentLevel+1);
		}

		if (currentLevel == totalLevels) 
		{
			m_levelUIManager.LockScreens (ScreenName.LastLevelCompleteScreen, false, levelCompleteWaitTime);
		} 
		else
		{
			m_levelUIManager.LockScreens (ScreenName.LevelCompleteScreen, false, levelCompleteWaitTime);
            
		}

		// Stars are not shown after the last level.
		shouldShowLevelCompleteStars = !(currentLevel == totalLevels);

		GameController.instance.GetComponentInChildren<StarController> ().SaveStars ();

		int cash = 0;

        // Cash awarded: 50 for levels 1–4 and 6–9, 200 for level 5, 400 for level 10, and nothing
        // for any other level.
        if(currentLevel>=1 && currentLevel <= 4)
        {
            cash = 50;
        }else if(currentLevel == 5)
        {
            cash = 200;
        }
        else if(currentLevel >= 6 && currentLevel <= 9)
        {
            cash = 50;
        }
        else if(currentLevel ==10)
        {
            cash = 400;
        }

		PlayerPrefs.SetInt ("PlayerCash", PlayerPrefs.GetInt ("PlayerCash")+cash);

        _timerScript.SetLevelCompleteTime();
        
	}

}
