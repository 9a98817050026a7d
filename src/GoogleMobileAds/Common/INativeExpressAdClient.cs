using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform-specific client for a native express ad view. It mirrors the banner client: results
    /// come through events, and the view is placed either at an AdPosition anchor or at explicit x,
    /// y coordinates.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        // Raised when an ad is loaded into the native express ad view.
        event EventHandler<EventArgs> OnAdLoaded;
        
        // Raised when an ad fails to load into the native express ad view.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        
        // Raised when a native express ad is tapped.
        event EventHandler<EventArgs> OnAdOpening;
        
        // Raised when the user returned from the app after an ad click.
        event EventHandler<EventArgs> OnAdClosed;
        
        // Raised when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;
        
        // Creates a new native express ad view.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a new native express ad view at the given position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);
        
        // Loads a new ad.
        void LoadAd(AdRequest request);
        
        // Displays the native express ad view on the screen.
        void ShowNativeExpressAdView();
        
        // Hides the native express ad view from the screen.
        void HideNativeExpressAdView();
        
        // Destroys native express ad view.
        void DestroyNativeExpressAdView();
    }
}
