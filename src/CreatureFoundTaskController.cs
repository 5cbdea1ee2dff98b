/*
 * Each time its object is enabled, waits two seconds and then deactivates that object, so its
 * content shows only briefly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreatureFoundTaskController : MonoBehaviour {

	void OnEnable()
	{
		StartCoroutine (TaskComplete ());
	}

	IEnumerator TaskComplete()
	{
		yield return new WaitForSeconds (2f);
		this.gameObject.SetActive (false);	
	}


}
