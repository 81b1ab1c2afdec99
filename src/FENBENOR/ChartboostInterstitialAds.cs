using ChartboostSDK;

namespace FENBENOR
{
	/// <summary>
	/// Chartboost interstitials at the default location; a new one is cached after each dismissal.
	/// </summary>
	public class ChartboostInterstitialAds : IInterstitialAdProvider
	{
		public ChartboostInterstitialAds()
		{
			Chartboost.didDismissInterstitial += Chartboost.cacheInterstitial;
			Chartboost.cacheInterstitial(CBLocation.Default);
		}

		public bool HasAd()
		{
			return Chartboost.hasInterstitial(CBLocation.Default);
		}

		public void ShowAd()
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
	}
}
