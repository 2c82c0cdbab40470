#region
using System;
using GoogleMobileAds.Common;
#endregion

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Screen anchor for a banner, passed to IBannerClient.CreateBannerView; Top is 0 and the
	/// default value.
	/// </summary>
	public enum AdPosition
	{
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}

	/// <summary>
	/// Enum used by the AdRequest class to represent Gender.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Unknown is 0, so an unset Gender field reads as Unknown rather than a specific gender.
		/// </summary>
		Unknown,
		Male,
		Female
	}

	/// <summary>
	/// Values returned by <see cref="ICustomInAppPurchase.RecordResolution"/> to represent
	/// the client's handling of the purchase.
	/// </summary>
	public enum PurchaseResolutionType
	{
		/// <summary>
		/// Purchase failed, the product will not be delivered to the user.
		/// </summary>
		Failure,

		/// <summary>
		/// Purchase was successful and the product was delivered to the user.
		/// </summary>
		Success,

		/// <summary>
		/// The purchase was cancelled by the user and no product was delivered.
		/// </summary>
		Cancelled,

		/// <summary>
		/// The purchase failed because its product ID referred to an invalid product.
		/// </summary>
		InvalidProduct
	}

	/// <summary>
	/// Represents an in app purchase handled by a custom processor.
	/// </summary>
	public interface ICustomInAppPurchase
	{
		/// <summary>
		/// Gets the ProductId of this purchase.
		/// </summary>
		string ProductId { get; }

		/// <summary>
		/// Records how the purchase was handled.
		/// </summary>
		void RecordResolution(PurchaseResolutionType resolution);
	}

	/// <summary>
	/// Allows for a custom purchase handler to be used by the plugin.
	/// </summary>
	public interface ICustomInAppPurchaseProcessor
	{
		/// <summary>
		/// Processes an InAppPurchase using the information in <paramref name="purchase"/>.
		/// </summary>
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}

	/// <summary>
	/// Provides a way to specify a non default purchase processor.
	/// </summary>
	public interface IDefaultInAppPurchaseProcessor
	{
        /// <summary>
        /// The public key for Android.
        /// </summary>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Claims a given sku to be processed by this processor.
        /// </summary>
        /// <param name="sku">The sku being queried about.</param>
        /// <returns>
        /// Whether this processor supports this sku and so
        /// <see cref="ProcessCompletedInAppPurchase"/> should be used.
        /// </returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// This method is called when the processor receives a completed in app
        /// purchase.
        /// </summary>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
    }

    /// <summary>
    /// Represents the result of an in app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
	{
		/// <summary>
		/// Gets the ProductId of this purchase.
		/// </summary>
		string ProductId { get; }

		/// <summary>
		/// Indicates that the user's purchase was successfully processed.
		/// </summary>
		void FinishPurchase();
	}

	/// <summary>
	/// Only custom template ads are listed here; IAdLoaderClient reports them through
	/// OnCustomNativeTemplateAdLoaded.
	/// </summary>
	public enum NativeAdType
	{
		/// <summary>
		/// Ad format powered by publishers where the creatives are defined in the 
		/// frontend and delivered in each impression. 
		/// </summary>
		CustomTemplate,
	}
}
