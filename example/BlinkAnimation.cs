/*
 * Stands in for the blink panel's animation clip: the panel blinks for a second, then the clip's
 * last event hides it.
 */
using System.Collections;
using UnityEngine;

public class BlinkAnimation : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine(Blink());
    }

    IEnumerator Blink()
    {
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }
}
