/*
 * Binding for the Google Play Games stats API: loading player stats through an API client, with a
 * boolean flag, returns a pending result.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats 
	{
		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats (Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}
}
