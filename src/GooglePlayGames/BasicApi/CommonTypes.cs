namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Synchronous spinning or asynchronous data fetching.
    /// </summary>
    public enum DataSource
    {
        // Read from cache if possible, otherwise from network.
        ReadCacheOrNetwork = 0,

        // Force read from network.
        ReadNetworkOnly = 1,
    }

    /// <summary>
    /// Values match Android's Gravity constants, so they must stay numerically unchanged.
    /// </summary>
    public enum Gravity
    {
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1,
    }

    /// <summary>
    /// Numbering starts at 1 here and in the next two enums, so a default value is not a named
    /// member.
    /// </summary>
    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2,
    }

    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2,
    }

    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    }
}
