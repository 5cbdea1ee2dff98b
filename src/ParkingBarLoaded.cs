/*
 * Animates the parking bar each time it is enabled. The fill resets to 0 and rises 0.05 per frame
 * until it reaches 0.7, about 14 frames. The script then waits for GameController's level
 * controller, calls ChangeTask and deactivates its GameObject, so the next enable starts over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ParkingBarLoaded : MonoBehaviour
{

    [HideInInspector]
    public LevelsController _levelController;
    Image fillBar;

    void Awake()
    {
        // The fill Image is the first child of the first child.
        fillBar = transform.GetChild(0).GetChild(0).GetComponent<Image>();
    }
    void OnEnable()
    {
        Debug.Log("ParkingBarLoaded OnEnble");
        fillBar.fillAmount = 0;
        StartCoroutine(LoadParking());
    }

    IEnumerator LoadParking()
    {
        Debug.Log("BB");
        while (fillBar.fillAmount < 0.7f)
        {
            Debug.Log("CC");
            fillBar.fillAmount += 0.05f;
            yield return 0;
        }
        Debug.Log("AA");
        while (!_levelController)
        {
            if (GameController.instance)
            {
                _levelController = GameController.instance.m_levelController;
            }
            yield return 0;
        }
        _levelController.ChangeTask();
        gameObject.SetActive(false);
    }


}
