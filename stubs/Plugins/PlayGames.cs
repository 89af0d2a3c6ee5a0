// Stand-in for the Google Play Games plug-in and Unity's Social API, a sign-in service that is not rebuilt:
// Authenticate answers with a local user signed in; ReportScore keeps the best score per board;
// ShowLeaderboardUI records the board asked for.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder() { }
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled { get; set; }
        public static PlayGamesPlatform Instance { get; private set; }
        // Stand-in: the leaderboard last shown ("" for all of them).
        public string shownLeaderboard;
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();
        public static PlayGamesPlatform Activate() => Instance ??= new PlayGamesPlatform();
        public void ShowLeaderboardUI() => shownLeaderboard = "";
        public void ShowLeaderboardUI(string leaderboardId) => shownLeaderboard = leaderboardId;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : SocialPlatforms.ILocalUser
        {
            public bool authenticated { get; private set; }
            public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
        }

        public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUser();
        // Stand-in: the best score reported per leaderboard.
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = localUser.authenticated;
            if (ok && (!scores.TryGetValue(board, out long best) || score > best)) scores[board] = score;
            callback(ok);
        }
    }
}
