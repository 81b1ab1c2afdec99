// Plain stand-in of the Chartboost SDK (ChartboostSDK.Chartboost, CBLocation): a cached ad is ready at
// once and blank; showing it prints a line, then reports a completed video and the dismissal.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        /// <summary>
        /// Only Default is defined here, while the SDK's CBLocation has many more named locations.
        /// </summary>
        public static readonly CBLocation Default = new CBLocation("Default");

        readonly string _name;

        CBLocation(string name) { _name = name; }

        public override string ToString() { return _name; }
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> _interstitials = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> _rewardedVideos = new HashSet<CBLocation>();

        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation> didDismissRewardedVideo;

        static Chartboost()
        {
            EngineHost.Resetting += () =>
            {
                _interstitials.Clear();
                _rewardedVideos.Clear();
                didDismissInterstitial = null;
                didCompleteRewardedVideo = null;
                didDismissRewardedVideo = null;
            };
        }

        public static void cacheInterstitial(CBLocation location) { _interstitials.Add(location); }
        public static bool hasInterstitial(CBLocation location) { return _interstitials.Contains(location); }

        public static void showInterstitial(CBLocation location)
        {
            _interstitials.Remove(location);
            EngineHost.Print("Chartboost: interstitial shown at " + location);
            if (didDismissInterstitial != null) didDismissInterstitial(location);
        }

        public static void cacheRewardedVideo(CBLocation location) { _rewardedVideos.Add(location); }
        public static bool hasRewardedVideo(CBLocation location) { return _rewardedVideos.Contains(location); }

        public static void showRewardedVideo(CBLocation location)
        {
            _rewardedVideos.Remove(location);
            EngineHost.Print("Chartboost: rewarded video watched at " + location);
            // The reward amount is always 0 here, whereas the SDK passes the amount set for the
            // video.
            if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, 0);
            if (didDismissRewardedVideo != null) didDismissRewardedVideo(location);
        }
    }
}
