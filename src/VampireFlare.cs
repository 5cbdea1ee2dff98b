/*
 * A thrown flare. shouldThrow is set while it flies; DeactivateVampireFlare clears it and hides
 * the flare.
 */
using UnityEngine;

public class VampireFlare : MonoBehaviour {

	public bool shouldThrow;

	public void DeactivateVampireFlare()
	{
		shouldThrow=false;
		gameObject.SetActive(false);
	}
}
