using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// LoadAd returns nothing; its result is reported only through these two events.
    /// </summary>
    internal interface IAdLoaderClient
    {
        // Raised when the ad failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when a CustomNativeTemplateAd is received.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad with the specified request.
        void LoadAd(AdRequest request);
    }
}
