#region
using GoogleMobileAds.Api;
#endregion

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for the CustomNativeTemplateAd client.
    /// </summary>
    interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the ID associated with the current template.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets the byte array representation of the image for a given key.
        /// Returns null if the image doesn't exist.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns the available asset names for the native ad.
        /// </summary>
        System.Collections.Generic.List<string> GetAvailableAssetNames();

        /// <summary>
        /// Perform any existing click action associated with the assetName.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Returns the string representation of the text asset for a given key.
        /// Returns null if the text doesn't exist.
        /// </summary>
        string GetText(string key);

        /// <summary>
        /// Record the image asset impressions.
        /// </summary>
        void RecordImpression();
    }
}
