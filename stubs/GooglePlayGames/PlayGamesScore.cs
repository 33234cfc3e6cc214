// Stand-in for the GooglePlayGames plug-in: a row of a leaderboard.
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesScore : IScore
    {
        public long value { get; set; }
        public int rank { get; set; }
        public string userID { get; set; }
    }
}
