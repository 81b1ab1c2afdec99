/*
 * Bundle of per-build settings: counts for interstitial skips, the rate-us score and video coins,
 * a TimeSpan for unlocking the free gift, receipt URIs for each platform, and feature flags.
 */
using System;

namespace DiscoDave
{
    public struct BuildConfig
    {
        public bool ClearPlayerProfileOnStart;
        public int InterstitialSkips;
        public int RateUsMinScore;
        public int RewardedVideoCoins;
        public TimeSpan FreeGiftUnlockTime;
        public string AndroidReceiptURI;
        public string IOSReceiptURI;
        public bool SandboxValidation;
        public bool EnableAnalytics;
        public bool EnableCheats;
        public bool EnableAds;
    }
}
