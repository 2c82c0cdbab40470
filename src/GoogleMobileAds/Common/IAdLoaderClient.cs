#region
using System;
using GoogleMobileAds.Api;
#endregion

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for the AdLoader client.
    /// </summary>
    interface IAdLoaderClient
    {
        /// <summary>
        /// Called when an ad request has successfully loaded an ad.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Called when an ad request failed to load an ad.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Load an ad with the specified ad request.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
