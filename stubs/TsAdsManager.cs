// Stand-in for the ad manager that fronts the ad networks (AdMob, Unity Ads, Chartboost) and the
// store's rating page. It is not rebuilt: each request is printed and kept in requests, where a run
// can read it back. No network, no payment.
using System.Collections.Generic;
using UnityEngine;

public static class TsAdsManager
{
    public static readonly List<string> requests = new List<string>();

    static void Request(string what)
    {
        requests.Add(what);
        Debug.Log("Ad request: " + what);
    }

    public static void InitializeAdmobInterstitial()
    {
        Request("AdMob interstitial load");
    }

    public static void ShowAdmobInterstitial()
    {
        Request("AdMob interstitial");
    }

    public static void ShowUnityAd()
    {
        Request("Unity ad");
    }

    public static void ShowChartboost()
    {
        Request("Chartboost");
    }

    public static void RateUs()
    {
        Request("rate us");
    }
}
