/*
 * Contract for a single video ad source; ShowAd reports a float back when the ad completes.
 */
using System;

namespace FENBENOR
{
	public interface IVideoAdProvider
	{
		bool HasAd();
		void ShowAd(Action<float> onComplete);
	}
}
