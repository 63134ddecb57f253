using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interfaces clients of GoogleMobileAD.BannerView use to interact with it.
    internal interface IBannerClient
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

        // Creates a banner view based on the given AdSize and position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a banner view based on the given AdSize and custom positon.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Requests an ad.
        void LoadAd(AdRequest request);

        // Displays the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
