// Declarations standing in for the Google Play services Android bindings: no registry serves them
// and nothing in the game calls them, so these are only the types that src/Com/Google names, with
// no members.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }

    public class PlayerStats
    {
    }
}
