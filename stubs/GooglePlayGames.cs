// Stand-in for the Play Games sign-in and leaderboard plugin: no service is reached. Activate makes
// it Social's active platform; Authenticate signs the local player in; ReportScore keeps the best
// score for each leaderboard id during the run; ShowLeaderboardUI prints what it holds.
// Below it, empty declarations of the plugin types that src/GooglePlayGames and src/Com name.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();
        public static bool DebugLogEnabled;
        bool signedIn;
        readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();
        public static void Activate() => Social.Active = Instance;

        public ILocalUser localUser => this;

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn && (!best.TryGetValue(board, out long old) || score > old))
                best[board] = score;
            callback(signedIn);
        }

        public void ShowLeaderboardUI(string board) =>
            Console.WriteLine("leaderboard " + board + ": " + (best.TryGetValue(board, out long score) ? "best " + score : "no score"));
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }

    public enum CommonStatusCodes { }
    public class PlayerStats { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }
    public class Stats_LoadPlayerStatsResultObject { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class PendingResult<R> { }
    public class GoogleApiClient { }
    public class Status { }
}
