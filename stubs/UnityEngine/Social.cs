// Stand-in for the Unity engine: the facade on the social platform, here the GooglePlayGames stand-in.
using System;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser
        {
            get { return PlayGamesPlatform.Instance.localUser; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            PlayGamesPlatform.Instance.ReportScore(score, board, callback);
        }

        /// <summary>
        /// Only writes to the log, where Unity's opens the platform's leaderboard screen.
        /// </summary>
        public static void ShowLeaderboardUI()
        {
            Debug.Log("Leaderboard UI shown");
        }

        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            PlayGamesPlatform.Instance.LoadUsers(userIDs, callback);
        }
    }
}
