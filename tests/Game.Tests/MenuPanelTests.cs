/*
 * Exercises main-menu panels that change cash, gold, XP and energy: the energy refill, the
 * level-up reward, the debug test buttons and energy regeneration over time. Tests load the Menu
 * scene, find the panel component and call its handlers. Panels slide between tween positions, and
 * the tests treat position 0 as shown and 1 as hidden. Cash is checked both in ServerPreference
 * and in Constants, so the two stores are seen to agree after each change.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuPanelTests : GameTest
{
    /// <summary>
    /// The menu with the energy panel moved in, as its button does.
    /// </summary>
    static GetMoreEnergyScript OpenEnergyPanel(int cash, bool useEnergy)
    {
        ServerPreference.AddCash(cash);
        // Spending one unit is what makes a refill possible; without it the panel treats energy as
        // full and charges nothing.
        if (useEnergy) EnergyManager.UseEnergy();
        Load("Menu");
        // Position 0 of the energy tween is the open panel. The refill tests expect it back at 1
        // afterwards, whether or not anything was bought.
        SingeltonBase<MainMenuManager>.Instance.Energy.MoveToPostion(0);
        return Find<GetMoreEnergyScript>();
    }

    [Fact]
    public void RefillChargesFiftyCashAndFillsTheEnergy()
    {
        GetMoreEnergyScript energy = OpenEnergyPanel(60, true);
        // One unit used out of five leaves 4 / 5 = 0.8 on the top bar.
        Assert.Equal(0.8f, TopBarScript.Instance.EnergyBar.fillAmount, 3);
        energy.SetEnergyText();
        Assert.True(energy.EnergyNotFilledText.activeSelf);
        // The refill costs 50: 60 cash leaves 10, energy fills to the maximum, the bar reads 1 and
        // a full-screen video call is logged.
        energy.OnEnergyRefillPressed();

        Assert.Equal(10, ServerPreference.GetCash());
        Assert.Equal(10, Constants.getPlayerCash());
        Assert.True(EnergyManager.IsEnergyFull());
        Assert.Equal(1f, TopBarScript.Instance.EnergyBar.fillAmount);
        Assert.Equal(1, LogCount("Android: showFullScreenVideo2(8)"));
        Assert.Equal(1, SingeltonBase<MainMenuManager>.Instance.Energy.CurrentPosition);
    }

    [Fact]
    public void RefillWithoutEnoughCashChangesNothing()
    {
        GetMoreEnergyScript energy = OpenEnergyPanel(40, true);
        // 40 is below the cost of 50, so cash and energy stay as they were and only the Android
        // debug call is logged.
        energy.OnEnergyRefillPressed();

        Assert.Equal(40, ServerPreference.GetCash());
        Assert.Equal(EnergyManager.MaxEnergy - 1, EnergyManager.EnergyValue);
        Assert.Equal(1, LogCount("Android: Debug()"));
        Assert.Equal(1, SingeltonBase<MainMenuManager>.Instance.Energy.CurrentPosition);
    }

    [Fact]
    public void RefillAtFullEnergyChargesNothing()
    {
        GetMoreEnergyScript energy = OpenEnergyPanel(60, false);
        energy.OnEnergyRefillPressed();

        Assert.Equal(60, ServerPreference.GetCash());
        Assert.Equal(1, SingeltonBase<MainMenuManager>.Instance.Energy.CurrentPosition);
    }

    [Fact]
    public void XPThatRaisesTheLevelShowsTheLevelUpPanelOnce()
    {
        // XPPerLevel + 20 crosses into level 2, so the menu opens the level-up panel labelled "2",
        // credits a reward of 100 and updates cash and level on the top bar.
        PreferenceManager.setXP(PreferenceManager.XPPerLevel + 20);
        Load("Menu");
        Engine.Run(1);
        LevelUpScript levelUp = Find<LevelUpScript>();

        Assert.Equal(0, SingeltonBase<MainMenuManager>.Instance.LevelUp.CurrentPosition);
        Assert.Equal("2", levelUp._LevelNo.text);
        Assert.Equal("100", levelUp.levelUpReward.text);
        Assert.Equal(100, ServerPreference.GetCash());
        Assert.Equal(100, Constants.getPlayerCash());
        Assert.Equal("100", TopBarScript.Instance.CashText.text);
        Assert.Equal("2", TopBarScript.Instance.LevelText.text);

        // Proceeding hides the panel and shows an interstitial ad without paying the reward again,
        // so cash stays at 100.
        levelUp.OnProceed();
        Engine.Run(1);
        Assert.Equal(1, SingeltonBase<MainMenuManager>.Instance.LevelUp.CurrentPosition);
        Assert.Equal(100, ServerPreference.GetCash());
        Assert.Equal(1, LogCount("Android: showInterstitialAd1(2)"));
    }

    [Fact]
    public void TestButtonsChangeLevelGoldAndCash()
    {
        Load("Menu");
        TestButtonScript buttons = Find<TestButtonScript>();
        // Two adds and one subtract leave a net of one XP step, which raises the latest level to
        // 2.
        buttons.OnAddXP();
        buttons.OnAddXP();
        buttons.OnSubtractXP();
        Assert.Equal(2, PreferenceManager.getLatestLevel());

        buttons.OnAddGold();
        Assert.Equal("10", TopBarScript.Instance.GoldText.text);
        // The gold subtract removes 1,000,000, so the stored value goes from 10 to 10 - 1000000;
        // the cash label, by contrast, reads 0 after its subtract.
        buttons.OnSubtractGold();
        Assert.Equal(10 - 1000000, ServerPreference.GetGold());

        buttons.OnAddCash();
        Assert.Equal("10", TopBarScript.Instance.CashText.text);
        Assert.Equal(10, Constants.getPlayerCash());
        buttons.OnSubtractCash();
        Assert.Equal("0", TopBarScript.Instance.CashText.text);
    }

    [Fact]
    public void EnergyComesBackOneUnitAnIntervalUpToTheMaximum()
    {
        EnergyManager.UseEnergy();
        EnergyManager.UseEnergy();
        EnergyManager.UseEnergy();
        Assert.Equal(2, EnergyManager.EnergyValue);
        // Three uses out of five leave 2, and each use starts a 10-minute countdown to the next
        // unit.
        Assert.InRange(EnergyManager.TimeTillNextEnergy.TotalMinutes, 9.9, 10);

        // Backdating the EnergyTime timestamp by 25 minutes earns two whole 10-minute intervals: 2
        // + 2 = 4 units, with 5 minutes left until the next one.
        PlayerPrefs.SetString("EnergyTime", (DateTime.Now - TimeSpan.FromMinutes(25)).Ticks.ToString());
        Assert.Equal(4, EnergyManager.EnergyValue);
        Assert.InRange(EnergyManager.TimeTillNextEnergy.TotalMinutes, 4.9, 5);

        // Two hours would earn twelve units, but the value stops at MaxEnergy and the countdown
        // reads zero.
        PlayerPrefs.SetString("EnergyTime", (DateTime.Now - TimeSpan.FromHours(2)).Ticks.ToString());
        Assert.Equal(EnergyManager.MaxEnergy, EnergyManager.EnergyValue);
        Assert.Equal(TimeSpan.Zero, EnergyManager.TimeTillNextEnergy);
        Assert.Equal(1f, EnergyManager.EnergyPercentage);
    }

    [Fact]
    public void NoMissionWithoutEnergy()
    {
        // Spending every unit blocks play until FillEnergy restores it.
        for (int i = 0; i < EnergyManager.MaxEnergy; i++) EnergyManager.UseEnergy();
        Assert.False(EnergyManager.HasEnoughEnergyToPlay());
        EnergyManager.FillEnergy();
        Assert.True(EnergyManager.HasEnoughEnergyToPlay());
    }
}
