/*
 * Binding for Google Play Games player statistics: average session length, session count, churn
 * and spend probabilities, percentiles, purchase count and days since last played.
 */
using UnityEngine;
using Com.Google.Android.Gms.Games.Stats;

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface PlayerStats 
	{
		float getAverageSessionLength ();

		float getChurnProbability ();

		int getDaysSinceLastPlayed ();

		int getNumberOfPurchases ();

		int getNumberOfSessions ();

		float getSessionPercentile ();

		float getSpendPercentile ();

		float getSpendProbability ();
	}
}
