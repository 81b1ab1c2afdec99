using System;

namespace FENBENOR
{
	/// <summary>
	/// Serves each ad kind from the first provider, in the given order, that has an ad.
	/// </summary>
	public class Ads : IAds
	{
		IInterstitialAdProvider[] _interstitials;
		IVideoAdProvider[] _videos;

		public Ads(IInterstitialAdProvider[] interstitials, IVideoAdProvider[] videos)
		{
			_interstitials = interstitials;
			_videos = videos;
		}

		public bool HasInterstitial()
		{
			return Array.Exists(_interstitials, p => p.HasAd());
		}

		public void ShowInterstitial()
		{
			var provider = Array.Find(_interstitials, p => p.HasAd());
			if (provider != null)
			{
				provider.ShowAd();
			}
		}

		public bool HasRewardedVideo()
		{
			return Array.Exists(_videos, p => p.HasAd());
		}

		/// <summary>
		/// With no video to show, nothing was watched: reports 0.
		/// </summary>
		public void ShowRewardedVideo(Action<float> onWatched)
		{
			var provider = Array.Find(_videos, p => p.HasAd());
			if (provider == null)
			{
				onWatched(0);
				return;
			}
			provider.ShowAd(onWatched);
		}
	}
}
