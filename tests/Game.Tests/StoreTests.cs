/*
 * Checks the gun store in the main menu: the gun shown on opening and its stats, buying with cash
 * or gold, guns gated by level, equipping, the in-app pack panel and the store tutorial after the
 * first three missions. The store shows one gun at a time, chosen by gunMoveCounter or
 * onSniperButton. The buy and equip buttons switch depending on whether that gun is unlocked and
 * on its price. Prices are taken from cash or gold through ServerPreference, and Constants mirrors
 * the cash.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
    /// <summary>
    /// The menu with the store open on the gun section.
    /// </summary>
    static NewStoreScript OpenStore()
    {
        Load("Menu");
        NewStoreScript store = Find<NewStoreScript>();
        store.ToGunShop();
        // Half a second of engine time lets the move to the gun section finish before the tests
        // read it.
        Engine.Run(0.5f);
        return store;
    }

    [Fact]
    public void OpensOnAGunWithItsNamePriceAndStats()
    {
        NewStoreScript store = OpenStore();

        Assert.Equal(0, store.CategoryScreenUpgrdaesection.CurrentPosition);
        // The store opens on counter 1, the Ranger at 150 cash. Each bar fills as stat over
        // maximum, for example damage 30 of 110 and zoom 3 of 8.
        Assert.Equal(1, store.gunMoveCounter);
        Assert.Equal("Ranger Semi Auto Rifle", store.GunNames[1].text);
        Assert.Equal("Marksman Heavy Barrel Long\nRange Rifle", store.GunNames[3].text);
        Assert.Equal("150", store.GunPrice.text);
        Assert.Equal(30f / 110, store.DamageBar.fillAmount, 3);
        Assert.Equal(40f / 90, store.StabilityBar.fillAmount, 3);
        Assert.Equal(3f / 8, store.ZoomBar.fillAmount, 3);
        Assert.Equal(0.5f, store.ClipSizeBar.fillAmount, 3);
        Assert.True(store.ButtonBuyGun.activeSelf);
        Assert.True(store.ButtonBuyGun.transform.FindChild("Cash").gameObject.activeSelf);
        Assert.Equal("Get:", store.ButtonBuyGun.transform.FindChild("Label").GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(store.Guns[1].activeSelf);
        Assert.False(store.Guns[0].activeSelf);
    }

    [Fact]
    public void BuysACashGunWithEnoughCash()
    {
        ServerPreference.AddCash(200);
        NewStoreScript store = OpenStore();
        // 200 cash pays 150 and leaves 50; the gun unlocks and Equip replaces Buy.
        store.OnBuyGun();

        Assert.Equal(50, ServerPreference.GetCash());
        Assert.Equal(50, Constants.getPlayerCash());
        Assert.True(Constants.getIsGunUnLocked(1));
        Assert.True(store.ButtonquipGun.activeSelf);
        Assert.False(store.ButtonBuyGun.activeSelf);
    }

    [Fact]
    public void GoldGunWithADiscountCostsTheDiscount()
    {
        ServerPreference.AddGold(30);
        NewStoreScript store = OpenStore();
        // Button 3 shows a gun priced in gold. The discount of 20 replaces its price, so 30 gold
        // leaves 10 and gun 2 unlocks.
        store.onSniperButton(3);
        Assert.True(store.ButtonBuyGun.transform.FindChild("Gold").gameObject.activeSelf);
        store.DiscountedPrice = 20;
        store.OnBuyGun();

        Assert.Equal(10, ServerPreference.GetGold());
        Assert.True(Constants.getIsGunUnLocked(2));
    }

    [Fact]
    public void WithoutEnoughMoneyNothingIsBought()
    {
        ServerPreference.AddCash(149);
        NewStoreScript store = OpenStore();
        // 149 is one short of 150, so only the Android debug call is logged and nothing changes.
        store.OnBuyGun();

        Assert.Equal(1, LogCount("Android: Debug()"));
        Assert.Equal(149, ServerPreference.GetCash());
        Assert.False(Constants.getIsGunUnLocked(1));
        Assert.True(store.ButtonBuyGun.activeSelf);
    }

    [Fact]
    public void GunBehindALevelShowsTheLevelNeeded()
    {
        NewStoreScript store = OpenStore();
        // Gun button 4 needs level 5, so Buy is hidden and the required level is shown instead.
        store.onSniperButton(4);

        Assert.False(store.ButtonBuyGun.activeSelf);
        Assert.True(store.LevelNeededGO.activeSelf);
        Assert.Equal("5", store.LevelNeededGO.GetComponentsInChildren<TextMesh>()[0].text);
    }

    [Fact]
    public void EquipStoresAnUnlockedGunAndClosesTheStore()
    {
        NewStoreScript store = OpenStore();
        // Equip on a locked gun does nothing. Once the gun is unlocked, Equip stores the selection
        // and slides the store away to position 1.
        store.OnSelectGun();
        Assert.Equal(0, PreferenceManager.getSelectedGun());
        Assert.Equal(0, store.CategoryScreenUpgrdaesection.CurrentPosition);

        Constants.setIsGunUnLocked(1, true);
        store.OnSelectGun();
        Assert.Equal(2, PreferenceManager.getSelectedGun());
        Assert.Equal(1, store.CategoryScreenUpgrdaesection.CurrentPosition);

        Constants.setIsGunUnLocked(2, true);
        // The equipped tag follows the selected gun: button 3 shows Equip, and button 2 shows the
        // tag.
        store.onSniperButton(3);
        Assert.False(store.EquippedTag.activeSelf);
        Assert.True(store.ButtonquipGun.activeSelf);
        store.onSniperButton(2);
        Assert.True(store.EquippedTag.activeSelf);
        Assert.False(store.ButtonquipGun.activeSelf);
    }

    [Fact]
    public void InAppPanelShowsTheGoldOrTheCashPacks()
    {
        NewStoreScript store = OpenStore();
        InAppScreen packs = store.IAPScreen.GetComponent<InAppScreen>();
        // Passing true shows the gold packs. Passing false shows the cash packs and sets
        // CashSelected. Back then closes the panel to position 1 while the store stays open.
        store.ShowInAppPanel(true);
        Engine.Step();
        Assert.Equal(0, store.IAPScreen.CurrentPosition);
        Assert.True(packs.GoldPacks.activeSelf);
        Assert.False(packs.CashPacks.activeSelf);

        store.ShowInAppPanel(false);
        Engine.Step();
        Assert.True(Constants.CashSelected);
        Assert.True(packs.CashPacks.activeSelf);
        Assert.False(packs.GoldPacks.activeSelf);

        SingeltonBase<MainMenuManager>.Instance.OnBackButtonPressed();
        Assert.Equal(1, store.IAPScreen.CurrentPosition);
        Assert.Equal(0, store.CategoryScreenUpgrdaesection.CurrentPosition);
    }

    [Fact]
    public void AfterThreeMissionsTheTutorialHasTheFirstGunBoughtAndEquipped()
    {
        Load("Level1");
        // Three missions are played in a row through Next, and the third lands on Menu, where the
        // store tutorial starts.
        for (int mission = 1; mission <= 3; mission++)
        {
            Engine.Run(25);
            LevelWinFail results = ShowResults(false);
            Engine.Run(6);
            results.OnNext();
            Engine.Run(Engine.AsyncLoadSeconds + 0.1f);
        }
        Assert.Equal("Menu", Application.loadedLevelName);
        GunBuyStoreTutorial tutorial = Find<GunBuyStoreTutorial>();
        NewStoreScript store = Find<NewStoreScript>();
        // The welcome dialogue appears between 2.8 and 3 seconds after arriving on the menu.
        Engine.Run(2.8f);
        Assert.False(tutorial.WelcomeDialogue.activeSelf);
        Engine.Run(0.2f);
        Assert.True(tutorial.WelcomeDialogue.activeSelf);

        // Each store action moves the tutorial on. Forcing the store hides the welcome and shows
        // gun selection 1.3 seconds later; choosing gun 1 shows the buy step. Buying charges
        // GunPrices[0] and shows equip, equipping shows the confirmation, and completing shows
        // Play and saves the store tutorial as done.
        store.ForceStore();
        Assert.False(tutorial.WelcomeDialogue.activeSelf);
        Assert.Equal(0, store.CategoryScreenUpgrdaesection.CurrentPosition);
        Engine.Run(1.3f);
        Assert.True(tutorial.GunSelection.activeSelf);

        store.onSniperButton(1);
        Assert.True(tutorial.GunBuy.activeSelf);
        Assert.True(store.ButtonBuyGun.activeSelf);
        int cash = ServerPreference.GetCash();
        store.OnBuyGun();
        Assert.True(tutorial.GunEquip.activeSelf);
        Assert.Equal(cash - STATCONSTANTS.GunPrices[0], ServerPreference.GetCash());
        store.OnSelectGun();
        Assert.True(tutorial.GunBuyConfirmation.activeSelf);
        Assert.Equal(1, PreferenceManager.getSelectedGun());
        store.GunBuyTutorialComplete();
        Assert.True(tutorial.Play.activeSelf);
        Assert.True(Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun());
    }
}
