// Stand-in for the Google Mobile Ads SDK's request, size and event types that
// src/GoogleMobileAds/Common names. Nothing calls a member of them, so they are plain types.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
