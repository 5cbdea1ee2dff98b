/*
 * Shows the selected steering mode by activating only the child whose index equals
 * SceneController's CurrentSteeringMode. It does this in the settings list and, if assigned, in
 * the gameplay list. OnEnable reapplies the stored mode.
 */
using UnityEngine;

public class SteeringOptions : MonoBehaviour {

	public Transform SteeringOptionsSelectedParent;
	public Transform GP_SteeringModeParent;
	#region Unity Functions

	void OnEnable()
	{
		SetSteeringMode(SceneController.instance.CurrentSteeringMode);
	}

	#endregion


	#region Manager Functions

	public void SetSteeringMode(int _steeringMode)
	{
		SceneController.instance.CurrentSteeringMode=_steeringMode;
		HighlightSelectedSteeringOption(SteeringOptionsSelectedParent);
		if(GP_SteeringModeParent)
			HighlightSelectedSteeringOption(GP_SteeringModeParent);
	}

	void HighlightSelectedSteeringOption(Transform m_parent)
	{
		int currentSteeringModeNumber=SceneController.instance.CurrentSteeringMode;
		for(int i=0;i<m_parent.childCount;i++)
		{
			m_parent.GetChild(i).gameObject.SetActive(i==currentSteeringModeNumber);
		}
	}

	#endregion
}
