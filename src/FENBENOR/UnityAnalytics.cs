using UnityEngine.Analytics;

namespace FENBENOR
{
	/// <summary>
	/// Sends events and purchases to Unity Analytics, under the device's id.
	/// </summary>
	public class UnityAnalytics : IAnalytics
	{
		public UnityAnalytics(string deviceId)
		{
			Analytics.SetUserId(deviceId);
		}

		public void Log(AnalyticsEvent analyticsEvent)
		{
			Analytics.CustomEvent(analyticsEvent.Name, analyticsEvent.Data);
		}

		public void LogTransaction(string productId, decimal amount, string currency)
		{
			Analytics.Transaction(productId, amount, currency);
		}
	}
}
