using System;

namespace FENBENOR
{
	/// <summary>
	/// Vungle videos; a completed view counts as a full view. The reporting id belongs to Vungle's
	/// server-side reporting API, which the game does not use.
	/// </summary>
	public class VungleVideoAds : IVideoAdProvider
	{
		Action<float> _onComplete;

		public VungleVideoAds(string appId, string reportingId)
		{
			Vungle.onAdFinishedEvent += OnAdFinished;
			Vungle.init(appId, appId);
		}

		public bool HasAd()
		{
			return Vungle.isAdvertAvailable();
		}

		public void ShowAd(Action<float> onComplete)
		{
			_onComplete = onComplete;
			Vungle.playAd();
		}

		void OnAdFinished(AdFinishedEventArgs args)
		{
			var onComplete = _onComplete;
			_onComplete = null;
			if (onComplete != null)
			{
				onComplete(args.IsCompletedView ? 1 : 0);
			}
		}
	}
}
