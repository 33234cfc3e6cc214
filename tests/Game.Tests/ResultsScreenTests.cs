/*
 * Drives the end-of-mission results screen reached through Finish(level, failed). It checks the
 * reward breakdown on show, what is credited once the server answers, and where Retry, Next and
 * Main Menu lead. MainScreen stays at position 1 until the server confirms and then moves to 0;
 * credits arrive only after a successful reply, and a Failure answer is asked again. Remaining
 * energy decides whether Retry replays the level or takes the path to the menu.
 */
using UnityEngine;
using Xunit;

public class ResultsScreenTests : GameTest
{
    [Fact]
    public void WinShowsRewardsAndCreditsThemAfterTheServerReplies()
    {
        LevelWinFail results = Finish(5, false);
        Assert.Equal(1, results.MainScreen.CurrentPosition);
        Engine.Run(6);

        // The total is time bonus plus accuracy, 40 + 8 = 48, and it is credited as both cash and
        // leaderboard score. The 3 headshots become gold, a first clear awards 150 XP, and mission
        // 6 is then unlocked and selected.
        Assert.Equal("200", results.CashReward.text);
        Assert.Equal("40", results.TimeBonusText.text);
        Assert.Equal("8", results.AccuracyText.text);
        Assert.Equal("3", results.HeadShots.text);
        Assert.Equal("48", results.TotalReward.text);
        Assert.Equal(0, results.MainScreen.CurrentPosition);
        Assert.True(results.bgscreenWin.activeSelf);
        Assert.True(PreferenceManager.GetHasFinishedLevel(5));
        Assert.Equal(48, ServerPreference.GetCash());
        Assert.Equal(3, ServerPreference.GetGold());
        Assert.Equal(150, PreferenceManager.getXP());
        Assert.Equal(48, PreferenceManager.getLeaderBoardScore());
        Assert.Equal(6, LevelInfoManager.Instance.SelectedSniperLevel);
        Assert.Equal(6, LevelInfoManager.Instance.UnlockedSniperLevel);
    }

    [Fact]
    public void LossShowsZerosAndTheFailScreen()
    {
        // Passing true for a loss shows zero rewards with the fail title and background, leaves
        // mission 5 unfinished and keeps it selected.
        LevelWinFail results = Finish(5, true);
        Engine.Run(6);

        Assert.Equal("0", results.CashReward.text);
        Assert.Equal("0", results.TotalReward.text);
        Assert.True(results.LoseTitle.activeSelf);
        Assert.False(results.WinTitle.activeSelf);
        Assert.True(results.bgscreenFail.activeSelf);
        Assert.False(PreferenceManager.GetHasFinishedLevel(5));
        Assert.Equal(0, ServerPreference.GetCash());
        Assert.Equal(5, LevelInfoManager.Instance.SelectedSniperLevel);
    }

    [Fact]
    public void ServerFailureIsAskedAgainUntilSuccess()
    {
        // The first call is answered with Failure, so after two steps nothing is credited and the
        // screen is still at 1; within a second a later call succeeds and the 48 arrives.
        ServerCallHandler.NextAnswer = ServerConstants.ResponceStatusCodes.Failure;
        LevelWinFail results = Finish(5, false);
        Engine.Step();
        Engine.Step();
        Assert.Equal(1, results.MainScreen.CurrentPosition);
        Assert.Equal(0, ServerPreference.GetCash());

        Engine.Run(1);
        Assert.Equal(0, results.MainScreen.CurrentPosition);
        Assert.Equal(48, ServerPreference.GetCash());
    }

    [Fact]
    public void RetryWithEnergySpendsItAndReloadsTheLevel()
    {
        LevelWinFail results = Finish(5, true);
        Engine.Run(2);
        // With a Failure reply pending, the first Retry shows an interstitial ad and takes no
        // energy, and the scene is still Level1.
        ServerCallHandler.NextAnswer = ServerConstants.ResponceStatusCodes.Failure;
        results.OnRetry();
        Engine.Run(0.2f);
        Assert.Equal(1, LogCount("Ad: interstitial"));
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal(EnergyManager.MaxEnergy, EnergyManager.EnergyValue);

        // The second Retry spends EnergyPerMission and goes through LoadingScene back to Level1
        // with mission 5 selected.
        results.OnRetry();
        Engine.Run(0.2f);

        Assert.Equal(EnergyManager.MaxEnergy - EnergyManager.EnergyPerMission, EnergyManager.EnergyValue);
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Engine.Run(Engine.AsyncLoadSeconds);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal(5, Constants.Selected_Level);
    }

    [Fact]
    public void RetryWithoutEnergyGoesOnAsNext()
    {
        LevelWinFail results = Finish(5, true);
        Engine.Run(2);
        while (EnergyManager.HasEnoughEnergyToPlay()) EnergyManager.UseEnergy();
        results.OnRetry();
        Engine.Step();

        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Assert.Equal("Menu", SwitchScreenScript.Target);
        Assert.True(Constants.isComingFromLevels);
    }

    [Fact]
    public void NextOnTheFirstMissionLoadsLevel1AndMainMenuLoadsTheMenu()
    {
        LevelWinFail results = Finish(1, false);
        Engine.Run(2);
        // Next after mission 1 targets Level1 again, with Selected_Level moved on to 2.
        results.OnNext();
        Engine.Step();
        Assert.Equal("LoadingScene", Application.loadedLevelName);
        Assert.Equal("Level1", SwitchScreenScript.Target);
        Assert.Equal(2, Constants.Selected_Level);

        results = Finish(5, false);
        Engine.Run(2);
        results.OnMainMenu();
        Engine.Run(Engine.AsyncLoadSeconds + 0.1f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void TimeBonusIsClampedTo100()
    {
        // The third argument of 2 produces a time bonus above 100, which is shown as 100, so the
        // total becomes 100 + 8 = 108.
        LevelWinFail results = Finish(5, false, 2);
        Engine.Run(6);

        Assert.Equal("100", results.TimeBonusText.text);
        Assert.Equal("108", results.TotalReward.text);
    }

    [Fact]
    public void ReplayedLevelGivesNoXP()
    {
        // Marking 5 as finished beforehand makes this a replay: cash is still credited, but XP
        // stays at 0.
        PreferenceManager.SetHasFinishedLevel(5, true);
        Finish(5, false);
        Engine.Run(6);

        Assert.Equal(0, PreferenceManager.getXP());
        Assert.Equal(48, ServerPreference.GetCash());
    }

    [Fact]
    public void FirstMissionCompletesTheTutorialAndGivesNoXP()
    {
        // Mission 1 counts as the tutorial: it gives no XP, sets both tutorial flags and records
        // each stage of the finish event, joined by colons.
        Finish(1, false);
        Engine.Run(6);

        Assert.Equal(0, PreferenceManager.getXP());
        Assert.True(Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayMovementTutorial());
        Assert.True(PreferenceManager.getGameTutorialShowin());
        Assert.Equal("TutorialComplete:LoadingStart:CallSent:CallReceiveSuccess:LoadingEnd", Constants.EventTutorialFinish);
    }
}
