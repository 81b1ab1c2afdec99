using System;
using ChartboostSDK;

namespace FENBENOR
{
	/// <summary>
	/// Chartboost rewarded videos at the default location. A completed video counts as a full
	/// view; the result is reported when the video is dismissed, after caching the next one.
	/// </summary>
	public class ChartboostVideoAds : IVideoAdProvider
	{
		Action<float> _onComplete;
		float _progress;

		public ChartboostVideoAds()
		{
			Chartboost.didCompleteRewardedVideo += (location, reward) => _progress = 1;
			Chartboost.didDismissRewardedVideo += OnDismiss;
			Chartboost.cacheRewardedVideo(CBLocation.Default);
		}

		public bool HasAd()
		{
			return Chartboost.hasRewardedVideo(CBLocation.Default);
		}

		public void ShowAd(Action<float> onComplete)
		{
			_onComplete = onComplete;
			_progress = 0;
			Chartboost.showRewardedVideo(CBLocation.Default);
		}

		void OnDismiss(CBLocation location)
		{
			Chartboost.cacheRewardedVideo(location);
			var onComplete = _onComplete;
			_onComplete = null;
			if (onComplete != null)
			{
				onComplete(_progress);
			}
		}
	}
}
