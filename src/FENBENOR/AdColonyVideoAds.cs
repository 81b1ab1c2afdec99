using System;

namespace FENBENOR
{
	/// <summary>
	/// AdColony rewarded (V4VC) videos in one zone; a successful view counts as a full view.
	/// </summary>
	public class AdColonyVideoAds : IVideoAdProvider
	{
		string _zoneId;
		Action<float> _onComplete;

		public AdColonyVideoAds(string appId, string zoneId)
		{
			_zoneId = zoneId;
			AdColony.OnV4VCResult += OnV4VCResult;
			AdColony.Configure("1.0", appId, zoneId);
		}

		public bool HasAd()
		{
			return AdColony.IsV4VCAvailable(_zoneId);
		}

		public void ShowAd(Action<float> onComplete)
		{
			_onComplete = onComplete;
			AdColony.ShowV4VC(false, _zoneId);
		}

		void OnV4VCResult(bool success, string name, int amount)
		{
			var onComplete = _onComplete;
			_onComplete = null;
			if (onComplete != null)
			{
				onComplete(success ? 1 : 0);
			}
		}
	}
}
