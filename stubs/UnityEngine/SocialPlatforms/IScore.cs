// Stand-in for the Unity engine: a row of a leaderboard.
namespace UnityEngine.SocialPlatforms
{
    public interface IScore
    {
        long value { get; }
        int rank { get; }
        string userID { get; }
    }
}
