namespace FENBENOR
{
	/// <summary>
	/// Logs nothing, for builds without analytics.
	/// </summary>
	public class EmptyAnalytics : IAnalytics
	{
		public void Log(AnalyticsEvent analyticsEvent)
		{
		}
	}
}
