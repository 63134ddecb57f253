using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface clients of GoogleMobileAD.Interstitial use to interact with it.
    internal interface IInterstitialClient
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

        // Creates a Interstitial ad for given adUnitId.
        void CreateInterstitialAd(string adUnitId);

        // Requests an interstitial ad using the AdRequest object.
        void LoadAd(AdRequest request);

        // Returns true if an interstitial ad has successfully loaded and is ready
        // for showing.
        bool IsLoaded();

        // Shows an Interstitial ad.
        void ShowInterstitial();

        // Destroys an Interstitial ad.
        void DestroyInterstitial();
    }
}
