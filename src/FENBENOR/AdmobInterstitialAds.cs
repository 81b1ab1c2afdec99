using GoogleMobileAds.Api;

namespace FENBENOR
{
	/// <summary>
	/// AdMob interstitials. An interstitial shows once, so a closed one is destroyed and a new
	/// one is requested.
	/// </summary>
	public class AdmobInterstitialAds : IInterstitialAdProvider
	{
		string _adUnitId;
		InterstitialAd _interstitial;

		public AdmobInterstitialAds(string adUnitId)
		{
			_adUnitId = adUnitId;
			Request();
		}

		void Request()
		{
			_interstitial = new InterstitialAd(_adUnitId);
			_interstitial.OnAdClosed += (sender, args) =>
			{
				_interstitial.Destroy();
				Request();
			};
			_interstitial.LoadAd(new AdRequest.Builder().Build());
		}

		public bool HasAd()
		{
			return _interstitial.IsLoaded();
		}

		public void ShowAd()
		{
			_interstitial.Show();
		}
	}
}
