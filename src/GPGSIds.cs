/// <summary>
/// Holds one string constant per stage success (forest, tutorial, snow, sewer, city, volcano), each
/// named as an achievement ID.
/// </summary>
public static class GPGSIds {
    public const string Forest_Success = "YOUR_FOREST_ACHIEVEMENT_ID";
    public const string Tutorial_Success = "YOUR_TUTORIAL_ACHIEVEMENT_ID";
    public const string Snow_Success = "YOUR_SNOW_ACHIEVEMENT_ID";
    public const string Sewer_Success = "YOUR_SEWER_ACHIEVEMENT_ID";
    public const string City_Success = "YOUR_CITY_ACHIEVEMENT_ID";
    public const string Volcano_Success = "YOUR_VOLCANO_ACHIEVEMENT_ID";
}
