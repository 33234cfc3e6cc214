/*
 * Checks the leaderboard manager against a fake Play Games board that is seeded through AddPlayer.
 * The rows must come back sorted by score, with ranks and names, and the player's own entry must
 * be found among them. The ready flag must turn true only after a load that contains profiles has
 * finished. Loading is asynchronous, so the tests call TopScores and run the engine for just over
 * a second before reading getUsersData and getPlayerData. The manager is a shared singleton, and
 * the total credited by the results screen becomes the player's score on the board.
 */
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class LeaderBoardTests : GameTest
{
    /// <summary>
    /// Seeds rivals at 500, 300 and 100 and submits 200 for the player, so the sorted board reads
    /// Alpha 500, Bravo 300, Player 200, Charlie 100, with the player third.
    /// </summary>
    static LeaderBoardManager BoardWithThreePlayers()
    {
        LeaderBoardManager manager = LeaderBoardManager.Instance;
        PlayGamesPlatform.Instance.AddPlayer(manager.leaderboard, "a", "Alpha", 500);
        PlayGamesPlatform.Instance.AddPlayer(manager.leaderboard, "b", "Bravo", 300);
        PlayGamesPlatform.Instance.AddPlayer(manager.leaderboard, "c", "Charlie", 100);
        manager.OnAddScoreToLeaderBorad(200);
        return manager;
    }

    [Fact]
    public void TopScoresLoadsTheRowsWithNamesAndThePlayersOwn()
    {
        LeaderBoardManager manager = BoardWithThreePlayers();
        manager.TopScores();
        // At 0.9 seconds the load has not finished yet; the extra 0.2 takes it past one second,
        // after which the rows and the player's entry are filled in.
        Engine.Run(0.9f);
        Assert.False(manager.isLeaderBoardReady);
        Engine.Run(0.2f);

        List<UserData> users = manager.getUsersData();
        Assert.Equal(new[] { "Alpha", "Bravo", "Player", "Charlie" }, users.ConvertAll(u => u.name));
        Assert.Equal(new[] { 500, 300, 200, 100 }, users.ConvertAll(u => u.score));
        Assert.Equal(new[] { 1, 2, 3, 4 }, users.ConvertAll(u => u.rank));
        Assert.Equal("Player", manager.getPlayerData().name);
        Assert.Equal(3, manager.getPlayerData().rank);
        Assert.Equal(200, manager.getPlayerData().score);
        Assert.True(manager.isLeaderBoardReady);
    }

    [Fact]
    public void TopScoresStillLoadsAfterAResultsScreen()
    {
        LeaderBoardManager manager = LeaderBoardManager.Instance;
        foreach (int score in new[] { 500, 300, 100, 40, 20 })
        {
            PlayGamesPlatform.Instance.AddPlayer(manager.leaderboard, "id" + score, "Rival" + score, score);
        }
        // Winning mission 5 credits a total of 48, which becomes the player's leaderboard score;
        // going back to the menu first shows that loading still works after a scene change.
        LevelWinFail results = Finish(5, false);
        Engine.Run(6);
        results.OnMainMenu();
        Engine.Run(Engine.AsyncLoadSeconds + 0.1f);
        Assert.Equal("Menu", Application.loadedLevelName);

        manager.TopScores();
        Engine.Run(1.1f);
        // Six scores exist, five rivals plus the player's 48, but five rows are expected, so the
        // 20 drops off and the player ranks fourth behind 500, 300 and 100.
        Assert.Equal(new[] { 500, 300, 100, 48, 40 }, manager.getUsersData().ConvertAll(u => u.score));
        Assert.Equal(4, manager.getPlayerData().rank);
        Assert.Equal(48, manager.getPlayerData().score);
        Assert.True(manager.isLeaderBoardReady);
    }

    [Fact]
    public void GetPlayerScoreReadsTheNewRank()
    {
        LeaderBoardManager manager = BoardWithThreePlayers();
        // 600 beats the top rival's 500, so the refreshed entry must report rank 1. It is read
        // back without running the engine, and the username line is logged once.
        manager.OnAddScoreToLeaderBorad(600);
        manager.GetPlayerScore();

        Assert.Equal(1, manager.getPlayerData().rank);
        Assert.Equal(600, manager.getPlayerData().score);
        Assert.Equal(1, LogCount("LB Username: Player"));
    }

    [Fact]
    public void ShowLeaderBoardLogsTheRows()
    {
        // Each row is logged as rank, name and score, so the player's entry comes out as "3.
        // Player 200".
        BoardWithThreePlayers().OnShowLeaderBoard();

        Assert.Equal(1, LogCount("1. Alpha 500"));
        Assert.Equal(1, LogCount("3. Player 200"));
    }

    [Fact]
    public void WithoutProfilesTheBoardIsNotReady()
    {
        LeaderBoardManager manager = LeaderBoardManager.Instance;
        // Nothing was added, not even the player's own score, so the load finds no profiles: it
        // logs that, leaves the list empty and keeps the board not ready.
        manager.TopScores();
        Engine.Run(1.1f);

        Assert.Empty(manager.getUsersData());
        Assert.False(manager.isLeaderBoardReady);
        Assert.Equal(1, LogCount("LB no user profiles found"));
    }
}
