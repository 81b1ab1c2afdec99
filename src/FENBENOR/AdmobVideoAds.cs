using System;
using GoogleMobileAds.Api;

namespace FENBENOR
{
	/// <summary>
	/// AdMob rewarded videos. The SDK raises its events off the main thread, so they are handed
	/// to the dispatcher; a rewarded video counts as a full view, reported when it closes.
	/// </summary>
	public class AdmobVideoAds : IVideoAdProvider
	{
		string _adUnitId;
		MainThreadDispatcher _dispatcher;
		RewardBasedVideoAd _video;
		Action<float> _onComplete;
		float _progress;

		public AdmobVideoAds(string adUnitId, MainThreadDispatcher dispatcher)
		{
			_adUnitId = adUnitId;
			_dispatcher = dispatcher;
			_video = RewardBasedVideoAd.Instance;
			_video.OnAdRewarded += (sender, reward) => _dispatcher.Enqueue(() => _progress = 1);
			_video.OnAdClosed += (sender, args) => _dispatcher.Enqueue(OnClosed);
			Request();
		}

		void Request()
		{
			_video.LoadAd(new AdRequest.Builder().Build(), _adUnitId);
		}

		public bool HasAd()
		{
			return _video.IsLoaded();
		}

		public void ShowAd(Action<float> onComplete)
		{
			_onComplete = onComplete;
			_progress = 0;
			_video.Show();
		}

		void OnClosed()
		{
			Request();
			var onComplete = _onComplete;
			_onComplete = null;
			if (onComplete != null)
			{
				onComplete(_progress);
			}
		}
	}
}
