/*
 * A singleton for the gameplay scene. It enables only the child whose index matches the chosen
 * mode, switches between the open-world UI and the story UI, and logs a GameAnalytics start event.
 * Awake finds LevelsController among the children, including inactive ones, before any child is
 * enabled.
 */
using UnityEngine;
using EVP;


public class GameController : MonoBehaviour {
	public PlayerController m_playerController;
	public VehicleCameraController cameraController;
	public static GameController instance = null;
	[HideInInspector]
	public Transform prevFpsCamera;
	public GameObject[] ammoPrefabs;


	public Greyman.OffScreenIndicator m_OffScreenIndicator;

	[HideInInspector]
	public LevelsController m_levelController;

	public GameObject ThirdPersonCamera;
	public GameObject InfoCamera;

	void Awake () 
	{


		m_levelController = GetComponentInChildren<LevelsController> (true);

		if (instance == null)
		{
			instance = this;
		}
		
	}

    void Start()
    {
		LockModes ();
    }
		
	public void LockModes()
	{
		// Mode 1 resets the "ModeUnlocked" preference and always starts at level 1.
		if (SceneController.instance.modeNumber == 1) {
			PlayerPrefs.SetInt ("ModeUnlocked", 0);
			SceneController.instance.currentLevel = 1;
		}

		LevelsUIManager.instance.ActivateOpenWorldUI (SceneController.instance.modeNumber==1);
		LevelsUIManager.instance.ActivateStoryModeUI (SceneController.instance.modeNumber==0);

		// Children are indexed by mode number, so child 0 is the root for mode 0, child 1 for mode
		// 1, and so on.
		for (int i = 0; i < transform.childCount; i++) {
			if (i == SceneController.instance.modeNumber) {
				transform.GetChild (i).gameObject.SetActive (true);
			} else {
				transform.GetChild (i).gameObject.SetActive (false); 
			}
		}
		// The id counts levels per mode as the child count of child 0. For example, with 10 levels
		// there, mode 1 level 1 gives "11" and mode 0 level 3 gives "3".
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start,"Level:",(SceneController.instance.modeNumber*transform.GetChild(0).childCount +SceneController.instance.currentLevel).ToString());
		}

}
