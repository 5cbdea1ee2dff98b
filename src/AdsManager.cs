/*
 * Wraps ConsoliAds calls in static helpers that act only once PluginsInitialization reports the
 * plugin ready. Banners and interstitials are also skipped while isRemoveAds is set, but rewarded
 * videos are loaded and shown regardless of that flag.
 */
using UnityEngine;

public class AdsManager  {

	public AdsManager () {
	
	}

	public static void ShowBanner() {
        
        if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds)
        {
            ConsoliAds.Instance.ShowBanner(0);
            
            
        }
    }

    public static void HideBanner()
    {
		if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds)
		{
		    ConsoliAds.Instance.HideBanner();
		}
    }

	public static void LoadInterstitial(int index)
	{
	}

	public static void ShowInterstitial(int index)
    {

		if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds)
		{
            ConsoliAds.Instance.ShowInterstitial(index);
        }

    }


	public static void LoadRewardedVideo(int index)
	{
        if (PluginsInitialization.isPluginInitialized)
        {
            ConsoliAds.Instance.LoadRewarded(index);
        }
	}
	public static void ShowRewardedVideo(int index)
    {

        if (PluginsInitialization.isPluginInitialized)
        {
            ConsoliAds.Instance.ShowRewardedVideo(index);
        }
        // isRewarded is cleared on every call, even when the plugin is not initialized and no
        // video was shown.
        if (PluginsInitialization.isRewarded)
        {
            PluginsInitialization.isRewarded = false;

        }

    }

  
}
