/*
 * A panel that tells the level controller to change task every time it becomes disabled;
 * EnableBlinkPanel shows it again.
 */
using UnityEngine;

public class ResetBlink : MonoBehaviour {


	public void EnableBlinkPanel () {
		gameObject.SetActive(true);
	}

	#region Unity Functions

	void OnDisable()
	{
		GameController.instance.m_levelController.ChangeTask();
		gameObject.SetActive(false);
	}

	#endregion
}
