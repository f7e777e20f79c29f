using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// 사용자의 게임 플레이와 관련된 유용한 통계를 손쉽게 요청할 수 있음.
    /// </summary>
    public interface Stats
    {
        /// <summary>
        /// 로컬 장치 또는 클라우드에서 로그인된 사용자의 통계를 로드.
        /// </summary>
        /// <returns> 호출의 상태를 나타내는 PendingResult와 성공일 경우 요청된 통계. </returns>
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient apiClient, bool forceReload);
    }

    /// <summary>
    /// Being a Result, it carries the call status alongside the loaded player statistics.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Result
    {
        PlayerStats getPlayerStats();
    }
}
