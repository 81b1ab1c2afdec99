/*
 * Contract for a single interstitial ad source, with an availability check and a show call.
 */
namespace FENBENOR
{
	public interface IInterstitialAdProvider
	{
		bool HasAd();
		void ShowAd();
	}
}
