using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This is an internal interface for Banner client.
    // It is implemented in both Unity Editor platform and device specific platforms.
    interface IBannerClient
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

        // Creates the banner view.
        void CreateBannerView(
            string adUnitId, AdSize adSize, AdPosition position);
        
        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from screen.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
