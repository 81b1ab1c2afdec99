using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This is an internal interface for AdLoader client.
    // It is implemented in both Unity Editor platform and device specific platforms.
    interface IAdLoaderClient
    {
        // Returns when an ad request has failed to load an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // This event is called when a custom native template ad is loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad.
        void LoadAd(AdRequest request);
    }
}
