// Stand-in for the GooglePlayGames plug-in: where a leaderboard load starts.
namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart
    {
        TopScores,
        PlayerCentered
    }
}
