// Stand-in for the GooglePlayGames plug-in: the period a leaderboard load covers.
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardTimeSpan
    {
        AllTime
    }
}
