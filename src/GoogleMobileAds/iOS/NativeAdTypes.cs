/*
 * Holds three independent booleans, one per native ad kind, each false by default.
 */
#region
#endregion
namespace GoogleMobileAds.iOS
{
	public struct NativeAdTypes
	{
		public bool CustomTemplateAd;
		public bool AppInstallAd;
		public bool ContentAd;
	}
}
