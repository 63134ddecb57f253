using System;

namespace GoogleMobileAds.Common
{
    // Interfaces clients of GoogleMobileAD.AdLoader use to interact with it.
    internal interface IAdLoaderClient
    {
        // Raised when an ad is loaded.
        event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Raised when an ad failed to load.
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Requests a custom native template ad.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
    }
}
