/*
 * Stand-in for the ConsoliAds ad SDK: a singleton that prints the banners and interstitials it is
 * asked to show. A rewarded video shows only from a loaded slot and then raises the completed
 * event, unless the viewer declines it. No ad network, no paid state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
    public static ConsoliAds Instance;
    public static event Action onRewardedVideoAdCompletedEvent;

    public string rateUsURL, moreFunURL;
    /// <summary>Set by the host: the viewer closes the next rewarded video before its end.</summary>
    public bool declineNextRewardedVideo;
    readonly HashSet<int> loadedRewarded = new HashSet<int>();

    void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowBanner(int index) { Debug.Log("ConsoliAds: banner " + index); }
    public void HideBanner() { Debug.Log("ConsoliAds: banner hidden"); }
    public void ShowInterstitial(int index) { Debug.Log("ConsoliAds: interstitial " + index); }
    public void LoadRewarded(int index) { loadedRewarded.Add(index); }

    public void ShowRewardedVideo(int index)
    {
        if (!loadedRewarded.Contains(index) || declineNextRewardedVideo)
        {
            Debug.Log("ConsoliAds: rewarded video " + index + (declineNextRewardedVideo ? " declined" : " not loaded"));
            declineNextRewardedVideo = false;
            return;
        }
        Debug.Log("ConsoliAds: rewarded video " + index + " completed");
        if (onRewardedVideoAdCompletedEvent != null) onRewardedVideoAdCompletedEvent();
    }

    public string RateUsURL() { return rateUsURL; }
    public string MoreFunURL() { return moreFunURL; }
}
