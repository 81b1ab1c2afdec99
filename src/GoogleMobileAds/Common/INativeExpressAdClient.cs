using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This is an internal interface for NativeExpress ad client.
    // It is implemented in both Unity Editor platform and device specific platforms.
    interface INativeExpressAdClient
    {
        // Returns when an ad request has succesfully loaded an ad.
        event EventHandler<EventArgs> OnAdLoaded;

        // Returns when an ad request has failed to load an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Returns when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Returns when the user exits the ad and the ad is about to close.
        event EventHandler<EventArgs> OnAdClosed;

        // Returns when the user has left the app.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a NativeExpress ad.
        void CreateNativeExpressAdView(
            string adUnitId, AdSize adSize, AdPosition position);
        
        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the NativeExpress ad on the screen.
        void ShowNativeExpressAdView();

        // Hides the NativeExpress ad from screen.
        void HideNativeExpressAdView();

        // Destroys the NativeExpress ad.
        void DestroyNativeExpressAdView();
    }
}
