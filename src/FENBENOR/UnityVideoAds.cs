using System;
using UnityEngine.Advertisements;

namespace FENBENOR
{
	/// <summary>
	/// Unity Ads rewarded videos; only a finished video counts as a full view.
	/// </summary>
	public class UnityVideoAds : IVideoAdProvider
	{
		const string PLACEMENT = "rewardedVideo";

		public UnityVideoAds(string gameId, bool testMode)
		{
			Advertisement.Initialize(gameId, testMode);
		}

		public bool HasAd()
		{
			return Advertisement.IsReady(PLACEMENT);
		}

		public void ShowAd(Action<float> onComplete)
		{
			var options = new ShowOptions { resultCallback = result => onComplete(result == ShowResult.Finished ? 1 : 0) };
			Advertisement.Show(PLACEMENT, options);
		}
	}
}
