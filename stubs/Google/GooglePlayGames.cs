// Declarations standing in for the Google Play Games plugin: no registry serves it and nothing in
// the game calls it, so these are only the types that src/GooglePlayGames names, with no members.
namespace GooglePlayGames
{
    public class TokenClient
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration
    {
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
    }

    public class PlayerStats
    {
    }

    public enum CommonStatusCodes
    {
    }

    public enum ResponseStatus
    {
    }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}
