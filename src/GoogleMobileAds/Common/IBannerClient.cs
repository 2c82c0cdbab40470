#region
using System;
using GoogleMobileAds.Api;
#endregion

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Interface for the Banner client.
	/// </summary>
	internal interface IBannerClient
	{
		/// <summary>
		/// Called when an ad request has successfully loaded.
		/// </summary>
		event EventHandler<EventArgs> OnAdLoaded;

		/// <summary>
		/// Called when an ad request failed to load.
		/// </summary>
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// Called when an ad is clicked.
		/// </summary>
		event EventHandler<EventArgs> OnAdOpening;

		/// <summary>
		/// Called when the user is about to return to the application after clicking on an ad.
		/// </summary>
		event EventHandler<EventArgs> OnAdClosed;

		/// <summary>
		/// Called when the ad click caused the user to leave the application.
		/// </summary>
		event EventHandler<EventArgs> OnAdLeavingApplication;

		/// <summary>
		/// Creates the banner view.
		/// </summary>
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

		/// <summary>
		/// Requests an ad for the banner view.
		/// </summary>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Shows the banner view on the screen.
		/// </summary>
		void ShowBannerView();

		/// <summary>
		/// Hides the banner view on the screen.
		/// </summary>
		void HideBannerView();

		/// <summary>
		/// Destroys the banner view.
		/// </summary>
		void DestroyBannerView();
	}
}
