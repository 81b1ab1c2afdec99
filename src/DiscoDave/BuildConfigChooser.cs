/*
 * Turns a build flavour into a new BuildConfig on each call, so changing one returned config
 * leaves later calls unaffected.
 */
using System;

namespace DiscoDave
{
    /// <summary>
    /// One fixed BuildConfig per flavour: Testing has cheats and no ads or analytics, Release the
    /// reverse, PlayTesting sits between.
    /// </summary>
    public static class BuildConfigChooser
    {
        public static BuildConfig Config(BuildConfigType type)
        {
            // The three branches differ only in sandbox validation, analytics, cheats, ads,
            // interstitial skips, rate-us score and gift time; every other field is identical.
            switch (type)
            {
                case BuildConfigType.Testing:
                    // Testing has the shortest gift wait (one minute), the lowest rate-us score
                    // (5) and a single interstitial skip.
                    return new BuildConfig {
                        ClearPlayerProfileOnStart = false,
                        InterstitialSkips = 1,
                        RateUsMinScore = 5,
                        RewardedVideoCoins = 20,
                        FreeGiftUnlockTime = TimeSpan.FromMinutes(1),
                        AndroidReceiptURI = string.Empty,
                        IOSReceiptURI = string.Empty,
                        SandboxValidation = true,
                        EnableAnalytics = false,
                        EnableCheats = true,
                        EnableAds = false
                    };
                // PlayTesting keeps Testing's sandbox validation and disabled analytics but turns
                // ads on; its rate-us score (20) and hourly gift fall between the other two
                // flavours.
                case BuildConfigType.PlayTesting:
                    return new BuildConfig {
                        ClearPlayerProfileOnStart = false,
                        InterstitialSkips = 3,
                        RateUsMinScore = 20,
                        RewardedVideoCoins = 20,
                        FreeGiftUnlockTime = TimeSpan.FromHours(1),
                        AndroidReceiptURI = string.Empty,
                        IOSReceiptURI = string.Empty,
                        SandboxValidation = true,
                        EnableAnalytics = false,
                        EnableCheats = false,
                        EnableAds = true
                    };
                // Release and any other value, such as an integer cast to BuildConfigType, land
                // here, with non-sandbox validation.
                default:
                    return new BuildConfig {
                        ClearPlayerProfileOnStart = false,
                        InterstitialSkips = 3,
                        RateUsMinScore = 50,
                        RewardedVideoCoins = 20,
                        FreeGiftUnlockTime = TimeSpan.FromHours(6),
                        AndroidReceiptURI = string.Empty,
                        IOSReceiptURI = string.Empty,
                        SandboxValidation = false,
                        EnableAnalytics = true,
                        EnableCheats = false,
                        EnableAds = true
                    };
            }
        }
    }
}
