/*
 * Contract covering interstitial and rewarded video ads; each has an availability check and a show
 * call.
 */
using System;

namespace FENBENOR
{
	public interface IAds
	{
		// Interstitial
		bool HasInterstitial();
		void ShowInterstitial();

		// Rewarded video
		bool HasRewardedVideo();
		void ShowRewardedVideo(Action<float> onWatched);
	}
}
