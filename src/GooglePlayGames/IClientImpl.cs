/*
 * Declares per-platform client services: native configuration, a token client per player, and
 * player-stats loading reported through a status callback.
 */
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient(string playerId, bool reset);

        void GetPlayerStats(
            System.IntPtr apiClientPtr, System.Action<CommonStatusCodes, PlayerStats> callback);
    }
}
