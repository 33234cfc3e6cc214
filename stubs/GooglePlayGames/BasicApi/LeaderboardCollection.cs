// Stand-in for the GooglePlayGames plug-in: which players a leaderboard load covers.
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardCollection
    {
        Public
    }
}
