using System;

namespace FENBENOR
{
	/// <summary>
	/// AppLovin interstitials and rewarded videos through one SDK. Each kind has its own
	/// availability; the SDK's events arrive through the listener, and an approved reward counts as
	/// a full view, reported when the video is hidden.
	/// </summary>
	public class AppLovinInterstitialAndVideoAds : IInterstitialAdProvider, IVideoAdProvider
	{
		Action<float> _onComplete;
		float _progress;

		public AppLovinInterstitialAndVideoAds(string sdkKey, AppLovinListener listener)
		{
			listener.OnEvent += OnEvent;
			AppLovin.SetSdkKey(sdkKey);
			AppLovin.InitializeSdk();
			AppLovin.SetUnityAdListener(listener.gameObject.name);
			AppLovin.PreloadInterstitial();
			AppLovin.LoadRewardedInterstitial();
		}

		bool IInterstitialAdProvider.HasAd()
		{
			return AppLovin.HasPreloadedInterstitial();
		}

		public void ShowAd()
		{
			AppLovin.ShowInterstitial();
		}

		bool IVideoAdProvider.HasAd()
		{
			return AppLovin.IsIncentInterstitialReady();
		}

		public void ShowAd(Action<float> onComplete)
		{
			_onComplete = onComplete;
			_progress = 0;
			AppLovin.ShowRewardedInterstitial();
		}

		void OnEvent(string ev)
		{
			if (ev.StartsWith("REWARDAPPROVEDINFO"))
			{
				_progress = 1;
			}
			else if (ev == "HIDDENINTER")
			{
				AppLovin.PreloadInterstitial();
			}
			else if (ev == "HIDDENREWARDED")
			{
				AppLovin.LoadRewardedInterstitial();
				var onComplete = _onComplete;
				_onComplete = null;
				if (onComplete != null)
				{
					onComplete(_progress);
				}
			}
		}
	}
}
