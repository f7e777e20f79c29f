/*
 * Declares internal platform hooks: build a native configuration from the client settings, create
 * a token client with optional reset, fetch player stats through a status callback, and set the
 * gravity for popups.
 */
using System;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(
            GooglePlayGames.BasicApi.PlayGamesClientConfiguration clientConfig);
       
        GooglePlayGames.TokenClient CreateTokenClient(bool reset);

        void GetPlayerStats(
            System.IntPtr apiClientPtr,
            System.Action<GooglePlayGames.BasicApi.CommonStatusCodes,
            GooglePlayGames.BasicApi.PlayerStats> callback);

        void SetGravityForPopups(IntPtr apiClient, GooglePlayGames.BasicApi.Gravity gravity);
    }
}
