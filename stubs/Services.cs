// Stand-ins for the ad (ConsoliAds), billing (IAPPlugin) and analytics (GameAnalytics) services.
// There is no ad network, store or analytics server here: each logs what it is asked.
using System;
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public static event Action onRewardedVideoAdCompletedEvent;

    /// <summary>For whoever plays the ad network's part: the rewarded video was watched to the end.</summary>
    public static void ReportRewardedVideoCompleted()
    {
        Debug.Log("ConsoliAds: rewarded video completed");
        onRewardedVideoAdCompletedEvent?.Invoke();
    }

    public void ShowBanner(int place) => Debug.Log("ConsoliAds: ShowBanner " + place);
    public void ShowInterstitial(int place) => Debug.Log("ConsoliAds: ShowInterstitial " + place);
    public void LoadRewarded(int place) => Debug.Log("ConsoliAds: LoadRewarded " + place);
    public void ShowRewardedVideo(int place) => Debug.Log("ConsoliAds: ShowRewardedVideo " + place);
}

public static class IAPPlugin
{
    /// <summary>The store always answers unpaid: nothing is granted.</summary>
    public static void BuyProduct(string productId) => Debug.Log("IAPPlugin: " + productId + " not paid");
}

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName) => Debug.Log("GameAnalytics: " + eventName);
    }
}
