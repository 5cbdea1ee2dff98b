/*
 * Runs an info dialogue. Enabling it pauses time, shows the shared info panel and swaps the
 * third-person camera for the info camera. It then shows its TypeText children one at a time.
 * ChangeChat hides the current line and shows the next; past the last one, nothing is shown.
 * Each enable starts again from the first line.
 */
using UnityEngine;

public class InfoController : MonoBehaviour {

	GameObject infoPanel;
	TypeText[] m_typeText;
	/// <summary>
	/// -1 means no line has been shown yet, so the first ChangeChat shows child 0.
	/// </summary>
	int chatIndex=-1;
	void OnEnable () {
		Time.timeScale=0;
		infoPanel=LevelsUIManager.instance.infoPanel;
		infoPanel.SetActive(true);
		LevelsUIManager.instance.LockCanvases(false);
		GameController.instance.ThirdPersonCamera.SetActive(false);
		GameController.instance.InfoCamera.SetActive(true);
		m_typeText=GetComponentsInChildren<TypeText>(true);
		LockChat();
		chatIndex=-1;
		ChangeChat();
	}

	void LockChat()
	{
		for(int i=0;i<m_typeText.Length;i++)
		{
			m_typeText[i].gameObject.SetActive(false);
		}
	}

	public void ChangeChat()
	{
		if(chatIndex>=0 && chatIndex<m_typeText.Length)
			m_typeText[chatIndex].gameObject.SetActive(false);
		chatIndex++;
		if(chatIndex<m_typeText.Length)
			m_typeText[chatIndex].gameObject.SetActive(true);
	}
}
