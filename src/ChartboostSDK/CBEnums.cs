namespace ChartboostSDK
{
	/// <summary>
	/// Indicates the section for the corresponding error.
	/// </summary>
	public enum CBClickError { UriInvalid, UriUnrecognized, AgeGateFailure, Internal };

	/// <summary>
	/// CBLevelType defines valid indicators for level completion. Any relevant level tracking should
	/// select one of the following for completeLevel:WithType: to track level completions.
	/// </summary>
	public enum CBLevelType {HIGHEST_LEVEL_REACHED = 1, CURRENT_AREA = 2, CHARACTER_LEVEL = 3, OTHER_SEQUENTIAL = 4, OTHER_NONSEQUENTIAL = 5 };

	/// <summary>
	/// (iOS 7-only) Determines status bar behavior after a Chartboost interstitial is dismissed. Default behavior is Ignore. All values except Ignore will override Info.plist.
	/// </summary>
	public enum CBStatusBarBehavior { Ignore = 0 /* Ignore whatever Info.plist says */, RespectButtons = 1 /* Override Info.plist with YES */, Respect = 2 /* Override Info.plist with NO */ };
}
