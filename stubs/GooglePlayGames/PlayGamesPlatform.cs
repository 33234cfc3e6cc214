// Stand-in for the GooglePlayGames plug-in and its sign-in and leaderboard service (not rebuilt):
// the local player is signed in, each board keeps the best score of each player ranked by score,
// and the host may add other players.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

        public readonly PlayGamesUserProfile localUser = new PlayGamesUserProfile { id = "player", userName = "Player", authenticated = true };
        private readonly Dictionary<string, PlayGamesUserProfile> users = new Dictionary<string, PlayGamesUserProfile>();
        private readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

        private PlayGamesPlatform()
        {
            users[localUser.id] = localUser;
        }

        internal static void Reset()
        {
            Instance = new PlayGamesPlatform();
        }

        /// <summary>
        /// Host side: another player with a score on a board.
        /// </summary>
        public void AddPlayer(string board, string id, string name, long score)
        {
            users[id] = new PlayGamesUserProfile { id = id, userName = name };
            Submit(board, id, score);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated) Submit(board, localUser.id, score);
            callback(localUser.authenticated);
        }

        void Submit(string board, string id, long score)
        {
            if (!boards.ContainsKey(board)) boards[board] = new Dictionary<string, long>();
            long best;
            if (!boards[board].TryGetValue(id, out best) || score > best) boards[board][id] = score;
        }

        List<PlayGamesScore> Ranked(string board)
        {
            Dictionary<string, long> scores;
            if (!boards.TryGetValue(board, out scores)) return new List<PlayGamesScore>();
            return scores.OrderByDescending(s => s.Value).ThenBy(s => s.Key)
                .Select((s, i) => new PlayGamesScore { userID = s.Key, value = s.Value, rank = i + 1 }).ToList();
        }

        /// <summary>
        /// The top rows, or the rows around the player; PlayerScore is empty while the player has none.
        /// </summary>
        public void LoadScores(string board, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
        {
            List<PlayGamesScore> ranked = Ranked(board);
            PlayGamesScore player = ranked.Find(s => s.userID == localUser.id) ?? new PlayGamesScore();
            int first = start == LeaderboardStart.PlayerCentered && player.rank > 0 ? Math.Max(0, player.rank - 1 - rowCount / 2) : 0;
            callback(new LeaderboardScoreData
            {
                Valid = localUser.authenticated,
                Scores = ranked.Skip(first).Take(rowCount).ToArray(),
                PlayerScore = player
            });
        }

        public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            callback(userIDs.Where(id => id != null && users.ContainsKey(id)).Select(id => (IUserProfile) users[id]).ToArray());
        }

        /// <summary>
        /// Writes the board's rows to the log.
        /// </summary>
        public void ShowLeaderboardUI(string board)
        {
            Debug.Log("Leaderboard " + board + ":");
            foreach (PlayGamesScore row in Ranked(board))
            {
                Debug.Log("  " + row.rank + ". " + users[row.userID].userName + " " + row.value);
            }
        }
    }
}
