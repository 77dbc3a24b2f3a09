using GooglePlayGames.BasicApi;
using System;

namespace GooglePlayGames
{
    /// <summary>
    /// Supplies identity data for the signed-in player.
    /// </summary>
    internal interface TokenClient
    {
        /// <summary>
        /// Synchronous form of the email lookup below.
        /// </summary>
        string GetEmail();

        /// <summary>
        /// Gets the email associated with the currently signed-in user.
        /// </summary>
        /// <param name="callback"> A callback returning the email address.</param>
        void GetEmail(Action<CommonStatusCodes, string> callback);

        /// <summary>
        /// Gets the OAuth 2.0 access token for the currently signed-in user.
        /// </summary>
        /// <returns>The access token.</returns>
        string GetAccessToken();

        /// <summary>
        /// Gets an OAuth 2.0 ID token for the currently signed-in user.
        /// </summary>
        /// <param name="serverClientId">The OAuth 2.0 server client ID to issue
        /// the ID token for. The ID token will have this value for its audience
        /// property.</param>
        /// <param name="idTokenCallback">A callback for returning the ID token.</param>
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        /// <summary>
        /// Sets the rationale for why this application needs the consent screen.
        /// </summary>
        /// <param name="rationale">For Android, the rationale is displayed in
        /// a word-wrapped header above the list of permissions that this
        /// application is requesting on the consent screen. It's used to let
        /// the user know why the application needs the permissions.</param>
        void SetRationale(string rationale);
    }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary> Must match values from com.google.android.gms.games.Games and C++ </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Numbers are passed to native code and must not be renumbered.
        /// </summary>
        TopScores = 1,
        PlayerCentered = 2
    };

    /// <summary> Must match values from com.google.android.gms.games.Games and C++ </summary>
    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3
    };

    /// <summary>
    /// Options for server-side access to Google APIs for loaded data,
    /// such as images. These options indicate whether the server
    /// should use cached data for faster response times, or whether to
    /// force a reload of the data. Forcing a reload is more expensive,
    /// and should only be done if the player has explicitly asked for
    /// an update (for example, by a pull-down on a list).
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Read from the server checking the cache first, with the cache being
        /// valid up to 1hr old.
        /// </summary>
        ReadCacheOrNetwork,

        /// <summary>
        /// Read from the server and update the cache.
        /// </summary>
        ReadNetworkOnly,
    }

    public enum LeaderboardCollection
    {
        /// <summary>
        /// Values are sent as-is to native code.
        /// </summary>
        Public = 1,

        Social = 2,
    }
}
