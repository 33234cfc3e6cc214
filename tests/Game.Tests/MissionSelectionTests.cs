/*
 * Covers the mission window on the main menu: which mission it opens on, stepping through the
 * unlocked missions, the unlock rules for boss and endless modes, the progress bars and the
 * special gun offer. Most tests set the latest unlocked level, load Menu and read the texts and
 * flags of the LevelWindowManager. LevelInfoManager holds the shared selection, both the level
 * type and the mission number, which the window reads and writes. The offer tests also go through
 * SmartDiscountManager, whose running offer moves on after each purchase.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionSelectionTests : GameTest
{
    static LevelWindowManager OpenMenu(int latestLevel)
    {
        // The highest unlocked mission is set before loading so the window opens on it.
        PreferenceManager.setLatestLevel(latestLevel);
        Load("Menu");
        return Find<LevelWindowManager>();
    }

    [Fact]
    public void OpensOnTheHighestUnlockedMissionAndMovesWithinTheUnlockedOnes()
    {
        LevelWindowManager levels = OpenMenu(4);

        // Mission 4 of 30 shows its stored target and description, an energy cost of 1 and a gold
        // reward of 180. Next is disabled because nothing past 4 is unlocked.
        Assert.Equal("4 / 30", levels.MissionTitle.text);
        Assert.Equal("Smuggler", levels.MissionTarget.text);
        Assert.Equal("He never travels without\ntwo bodyguards and a\ndriver who keeps the\nengine running.", levels.MissionDescription.text);
        Assert.Equal("1", levels.EnergyValue.text);
        Assert.Equal("180", levels.GoldValue.text);
        Assert.False(levels.NextButton.enabled);

        levels.OnPreviousMission();
        Assert.Equal("3 / 30", levels.MissionTitle.text);
        Assert.Equal("腐败警官", levels.MissionTarget.text);
        Assert.Equal("目标中午在旧港口仓库的屋顶与买家会面。", levels.MissionDescription.text);
        // Stepping back to 3 re-enables Next, because mission 4 is still ahead.
        Assert.True(levels.NextButton.enabled);

        // The window has gone from 4 to 3; these presses reach 2, then 1, and one more at 1 leaves
        // the selection there with Previous disabled, so stepping stops at the first mission.
        levels.OnPreviousMission();
        levels.OnPreviousMission();
        levels.OnPreviousMission();
        Assert.Equal(1, LevelInfoManager.Instance.SelectedSniperLevel);
        Assert.False(levels.PrevButton.enabled);
    }

    [Fact]
    public void BossModeUnlocksAtMission10AndOpensItselfOnce()
    {
        LevelWindowManager levels = OpenMenu(9);
        // With 9 missions unlocked, boss mode is still locked: the requirement overlay and the
        // locked button are shown.
        levels.showBossUnlockRequirementMsg();
        Assert.Equal("Play 9 Missions to unlock", levels.bossOverlayText.text);
        Assert.True(levels.bossOverlay.activeSelf);
        Assert.True(levels.BossLockedButton.activeSelf);

        // Raising the unlock to 10 and reloading makes the menu switch to boss mode by itself,
        // showing boss 1 of 5 with the first boss model and one boss unlocked.
        LevelInfoManager.Instance.UnlockedSniperLevel = 10;
        Load("Menu");
        levels = Find<LevelWindowManager>();
        Assert.Equal(LevelInfoManager.LevelType.Boss, LevelInfoManager.Instance.SelectedLevelType);
        Assert.Equal("1 / 5", levels.MissionTitle.text);
        Assert.True(levels._3DModelsCameras[0].activeSelf);
        Assert.Equal(1, LevelInfoManager.Instance.NumOfBossesUnlocked);

        // A second load stays on missions, so the automatic switch happens only once. After that,
        // pressing the boss button selects boss mode directly instead of showing the overlay.
        Load("Menu");
        levels = Find<LevelWindowManager>();
        Assert.Equal(LevelInfoManager.LevelType.Missions, LevelInfoManager.Instance.SelectedLevelType);
        levels.showBossUnlockRequirementMsg();
        Assert.Equal(LevelInfoManager.LevelType.Boss, LevelInfoManager.Instance.SelectedLevelType);
        Assert.False(levels.bossOverlay.activeSelf);
    }

    [Fact]
    public void EndlessModeUnlocksAtMission15()
    {
        // Endless unlocks at 15 but, unlike boss mode, never opens by itself. At 14 the overlay is
        // shown; at 15 pressing the button selects endless and points the tutorial at Play.
        LevelWindowManager levels = OpenMenu(14);
        levels.showEndlessUnlockRequirementMsg();
        Assert.Equal("Play 14 Missions to unlock", levels.EndlessOverlayText.text);
        Assert.True(levels.EndlessOverlay.activeSelf);

        LevelInfoManager.Instance.UnlockedSniperLevel = 15;
        Load("Menu");
        levels = Find<LevelWindowManager>();
        Assert.Equal(LevelInfoManager.LevelType.Missions, LevelInfoManager.Instance.SelectedLevelType);
        levels.showEndlessUnlockRequirementMsg();
        Assert.Equal(LevelInfoManager.LevelType.Endless, LevelInfoManager.Instance.SelectedLevelType);
        Assert.True(levels.missionTutorialManager.PlayButtonPointer.activeSelf);
    }

    [Fact]
    public void FillBarsShowMissionsAndBossesDone()
    {
        // Both bars scale on x: 0.5 matches 15 of 30 missions, and 0.6 matches 3 of 5 bosses.
        LevelInfoManager.Instance.BossLevelsCompleted = 3;
        LevelWindowManager levels = OpenMenu(16);

        Assert.Equal(0.5f, levels.MissionsFillBar.transform.localScale.x, 3);
        Assert.Equal(0.6f, levels.BossFillBar.transform.localScale.x, 3);
    }

    [Fact]
    public void OfferTabShowsTheOfferAndAnExpiredOfferRollsOver()
    {
        LevelWindowManager levels = OpenMenu(1);
        // The tab fills in the offer after one step: the Golden Eagle at 40, halved to 20.
        levels.onSpecialOffersClicked();
        Engine.Step();

        Assert.Equal("Golden Eagle", levels.SniperName.text);
        Assert.Equal("40", levels.OriginalPriceText.text);
        Assert.Equal("20", levels.DiscountedPriceText.text);
        Assert.Equal("50%", levels.DiscountText.text);
        // The timer reads just under two days, which fits a fresh 48-hour offer shown as
        // days:hours:minutes:seconds.
        Assert.Matches(@"^01:23:59:\d\d$", levels.SpecialOfferTimer.text);

        // Moving the end time into the past rolls the offer over on the next step, starting a new
        // window of about 48 hours.
        SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime = DateTime.Now.AddMinutes(-1);
        Engine.Step();
        TimeSpan left = SingeltonBase<SmartDiscountManager>.Instance.RemainingOfferTime();
        Assert.InRange(left.TotalHours, 47.9, 48);
    }

    [Fact]
    public void BuyingTheOfferWithCoinsUnlocksSelectsAndMovesToTheNextOffer()
    {
        // 25 gold covers the discounted 20 and leaves 5. The purchase unlocks gun 2, changes the
        // selected gun, moves the offer on to the Night Hawk and keeps the mission mode.
        ServerPreference.AddGold(25);
        LevelWindowManager levels = OpenMenu(1);
        levels.onSpecialOffersClicked();
        levels.onSpecialOfferBuyClicked();

        Assert.Equal(5, ServerPreference.GetGold());
        Assert.True(Constants.getIsGunUnLocked(2));
        Assert.Equal(3, PreferenceManager.getSelectedGun());
        Assert.Equal("Night Hawk", SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunName);
        Assert.True(levels.RewardGuns[2].activeSelf);
        Assert.Equal(LevelInfoManager.LevelType.Missions, LevelInfoManager.Instance.SelectedLevelType);

        // After 40 more gold and a reload of the menu items, the second offer is bought and
        // unlocks gun 4. No offer remains, so the buy button is disabled and the timer shows
        // --:--.
        ServerPreference.AddGold(40);
        SingeltonBase<MainMenuManager>.Instance.LoadMenuItems();
        levels.onSpecialOffersClicked();
        levels.onSpecialOfferBuyClicked();
        Assert.True(Constants.getIsGunUnLocked(4));
        Assert.Equal(0, SingeltonBase<SmartDiscountManager>.Instance.GunFound);
        Assert.False(levels.DisabledButtons[3].GetComponent<Button>().interactable);
        Assert.Equal("--:--", levels.SpecialOfferTimer.text);
    }

    [Fact]
    public void BuyingTheOfferByInAppPurchaseIsRefused()
    {
        // With no gold the purchase goes through in-app purchase, which is refused here: the
        // failure is logged, and gun 2 stays locked and on offer.
        LevelWindowManager levels = OpenMenu(1);
        levels.onSpecialOffersClicked();
        levels.onSpecialOfferBuyClicked();

        Assert.Equal(1, LogCount("Purchase of gun_offer_2 was not made"));
        Assert.False(Constants.getIsGunUnLocked(2));
        Assert.Equal(0, PreferenceManager.getSelectedGun());
        Assert.Equal(2, SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId);
    }
}
