/*
 * Sends the XP, kill and hunt totals to one fixed leaderboard id each through Unity's Social API.
 * Each submit goes through Report, whose callback only logs whether the platform accepted the
 * score.
 */
using UnityEngine;

/// <summary>
/// Reports the player's totals to their leaderboards.
/// </summary>
public static class PlayServicesManager
{
    public const string XPBoard = "leaderboard_xp";
    public const string KillsBoard = "leaderboard_kills";
    public const string HuntsBoard = "leaderboard_hunts";

    public static void SubmitScoreXP(int xp)
    {
        Report(xp, XPBoard);
    }

    public static void SubmitScoreKILLS(int kills)
    {
        Report(kills, KillsBoard);
    }

    public static void SubmitScoreHUNTS(int hunts)
    {
        Report(hunts, HuntsBoard);
    }

    static void Report(int score, string board)
    {
        Social.ReportScore(score, board, success => Debug.Log("Reported " + score + " to " + board + ": " + success));
    }
}
