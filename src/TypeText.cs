/*
 * One line of an info dialogue: shows its message in its Text each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TypeText : MonoBehaviour {

	public string message;

	void OnEnable()
	{
		GetComponent<Text>().text=message;
	}
}
