// Stand-in for the GooglePlayGames plug-in: the rows of a leaderboard load and the player's own.
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class LeaderboardScoreData
    {
        public bool Valid;
        public IScore[] Scores;
        public IScore PlayerScore;
    }
}
