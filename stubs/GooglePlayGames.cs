// Stand-in for the Google Play Games plugin: types only, for the interfaces under
// src/Com/Google/Android/Gms, which nothing calls.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status {}

	public class GoogleApiClient {}

	public abstract class PendingResult<R> where R : Result {}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public abstract class Stats_LoadPlayerStatsResultObject : Stats_LoadPlayerStatsResult {
		public abstract Com.Google.Android.Gms.Common.Api.Status getStatus ();
		public abstract PlayerStats getPlayerStats ();
	}
}
