/*
 * Contract for sending one analytics event per call.
 */
namespace FENBENOR
{
	public interface IAnalytics
	{
		void Log(AnalyticsEvent analyticsEvent);
	}
}
