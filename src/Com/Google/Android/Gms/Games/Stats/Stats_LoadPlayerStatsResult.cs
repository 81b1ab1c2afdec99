/*
 * Result binding for a player stats load; it carries a status like other results, plus the loaded
 * player stats.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Stats;

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result 
	{
		PlayerStats getPlayerStats ();
	}
}
