// Plain stand-in of the Google Mobile Ads SDK (GoogleMobileAds.Api): a requested ad is loaded at once and
// blank; showing it prints a line, then reports the reward (rewarded video) and the close.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    /// <summary>
    /// This Reward has no Type or Amount, unlike the SDK's Reward.
    /// </summary>
    public class Reward : EventArgs { }

    // Named only by the vendored client interfaces.
    public class AdSize { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }

    public class InterstitialAd
    {
        readonly string _adUnitId;
        bool _loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) { _adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { _loaded = true; }
        public bool IsLoaded() { return _loaded; }
        public void Destroy() { _loaded = false; }

        public void Show()
        {
            _loaded = false;
            EngineHost.Print("AdMob: interstitial " + _adUnitId + " shown");
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd _instance;
        string _adUnitId;

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        static RewardBasedVideoAd()
        {
            EngineHost.Resetting += () => _instance = null;
        }

        public static RewardBasedVideoAd Instance
        {
            get { return _instance ?? (_instance = new RewardBasedVideoAd()); }
        }

        /// <summary>
        /// Loading only keeps the unit id, so IsLoaded turns true at once and no load event is
        /// raised, while the SDK loads asynchronously and raises OnAdLoaded.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId) { _adUnitId = adUnitId; }
        public bool IsLoaded() { return _adUnitId != null; }

        public void Show()
        {
            var adUnitId = _adUnitId;
            _adUnitId = null;
            EngineHost.Print("AdMob: rewarded video " + adUnitId + " watched");
            if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }
}
