using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interfaces clients of GoogleMobileAD.NativeExpressAd use to interact with it.
    internal interface INativeExpressAdClient
    {
        // Raised when an ad is loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the user returned from the app after an ad click.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when an ad is clicked.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a native express ad view based on the given AdSize and position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a native express ad view based on the given AdSize and custom positon.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Requests an ad.
        void LoadAd(AdRequest request);

        // Displays the native express ad view on the screen.
        void ShowNativeExpressAdView();

        // Hides the native express ad view from the screen.
        void HideNativeExpressAdView();

        // Destroys the native express ad view.
        void DestroyNativeExpressAdView();
    }
}
