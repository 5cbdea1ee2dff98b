/*
 * Opens the ConsoliAds rate-us or more-games URL; rating also stores 1 under the "RateUs"
 * preference key.
 */
using UnityEngine;

public class GameConstants 
{
	
    public static void RateUs()
    {

		Application.OpenURL(ConsoliAds.Instance.RateUsURL());
   		PlayerPrefs.SetInt("RateUs", 1);
		
    }

    public static void MoreAppsLink()
    {
		Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }

}
