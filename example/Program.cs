// The start: loads the menu, plays as a player would through the scripts' own handlers and prints
// what the screens show. Unity's part (the frames, the scenes, the gameplay's outcome) is the host's.
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Plays one session in a fixed order: register the scene builders, seed two leaderboard
    /// players, load Menu, then walk through mission selection, store, four missions, level-up,
    /// energy refill, store tutorial, an offer purchase, leaderboard, error screen and episode
    /// panel, printing each screen's texts along the way.
    /// </summary>
    public static void Main()
    {
        // Register fills Engine.Scenes with the builders keyed by scene name, so it has to run
        // before the first LoadLevel call.
        Scenes.Register();
        LeaderBoardManager leaderBoard = LeaderBoardManager.Instance;
        PlayGamesPlatform.Instance.AddPlayer(leaderBoard.leaderboard, "p1", "Viper", 480);
        PlayGamesPlatform.Instance.AddPlayer(leaderBoard.leaderboard, "p2", "Ghost", 95);

        Application.LoadLevel("Menu");
        // The freshly built menu gets time to run before any of its texts are read.
        Engine.Run(1);
        ShowMenu();

        // This reference belongs to the first Menu scene; once the Menu is loaded again after the
        // missions, the manager is looked up anew further down.
        LevelWindowManager levels = UnityEngine.Object.FindObjectOfType<LevelWindowManager>();
        Print("Mission selection", levels.MissionTitle.text, "Target: " + levels.MissionTarget.text,
            "Intel: " + levels.MissionDescription.text.Replace("\n", " / "),
            "Energy " + levels.EnergyValue.text + ", cash " + levels.GoldValue.text, "Next arrow shown: " + levels.NextButton.enabled);
        // Both messages are shown before their overlay texts and lock buttons are read, since the
        // Menu builder starts the lock buttons inactive.
        levels.showBossUnlockRequirementMsg();
        levels.showEndlessUnlockRequirementMsg();
        Print("Locked modes", "Boss: " + levels.bossOverlayText.text, "Endless: " + levels.EndlessOverlayText.text,
            "Lock buttons shown: " + levels.BossLockedButton.activeSelf + ", " + levels.EndlessLockedButton.activeSelf);
        levels.onSpecialOffersClicked();
        // One frame passes so the opened offer panel can run before ShowOffer reads its texts.
        Engine.Step();
        ShowOffer(levels);
        levels.onSpecialOfferBuyClicked();

        SingeltonBase<MainMenuManager>.Instance.OnStoreButtonPressed();
        Engine.Run(1);
        // The store is looked up only after the one-second run that follows the store button.
        NewStoreScript store = UnityEngine.Object.FindObjectOfType<NewStoreScript>();
        ShowGun(store);
        store.OnBuyGun();
        SingeltonBase<MainMenuManager>.Instance.OnBackButtonPressed();

        levels.onNormalMissionsClicked();
        StartMission();
        // The arguments give the outcome: 3 headshots from 10 shots in 25 seconds, won.
        LevelWinFail results = PlayMission(3, 10, 25, false);
        // Each results button is followed by a wait for the scene the code expects: Next after the
        // first win stays on Level1, Next after the second goes to Level2, Retry after the loss
        // reloads Level2, and Next after the fourth returns to Menu.
        results.OnNext();
        WaitForScene("Level1");
        results = PlayMission(2, 8, 40, false);
        results.OnNext();
        WaitForScene("Level2");
        results = PlayMission(0, 6, 50, true);
        results.OnRetry();
        WaitForScene("Level2");
        results = PlayMission(4, 12, 30, false);
        results.OnNext();
        WaitForScene("Menu");
        Engine.Run(1);

        // The Menu was rebuilt after the missions, so the level-up panel has to be found in the
        // new scene.
        LevelUpScript levelUp = UnityEngine.Object.FindObjectOfType<LevelUpScript>();
        Print("Level up", "Level " + levelUp._LevelNo.text + ", reward " + levelUp.levelUpReward.text);
        levelUp.OnProceed();
        ShowMenu();

        GetMoreEnergyScript energy = UnityEngine.Object.FindObjectOfType<GetMoreEnergyScript>();
        // Position 0 is the on-screen place that Scenes.OffScreen gives every panel, so this
        // slides the energy panel in before its text is set and the refill is pressed.
        SingeltonBase<MainMenuManager>.Instance.Energy.MoveToPostion(0);
        energy.SetEnergyText();
        energy.OnEnergyRefillPressed();
        Engine.Run(1);
        Print("Energy refill", "Full: " + EnergyManager.IsEnergyFull());
        ShowMenu();

        // After each store action below, ShowTutorial reports which pointer the tutorial left
        // active, which traces its steps from selection through buy and equip.
        GunBuyStoreTutorial tutorial = UnityEngine.Object.FindObjectOfType<GunBuyStoreTutorial>();
        Engine.Run(1);
        ShowTutorial(tutorial);
        store = UnityEngine.Object.FindObjectOfType<NewStoreScript>();
        store.ForceStore();
        Engine.Run(1.5f);
        ShowTutorial(tutorial);
        store.onSniperButton(1);
        Engine.Run(1);
        ShowGun(store);
        ShowTutorial(tutorial);
        store.OnBuyGun();
        Engine.Run(1);
        ShowGun(store);
        ShowTutorial(tutorial);
        store.OnSelectGun();
        Engine.Run(1);
        Print("Equipped", "Selected gun: " + PreferenceManager.getSelectedGun());
        ShowTutorial(tutorial);
        store.GunBuyTutorialComplete();
        ShowTutorial(tutorial);

        TestButtonScript testButtons = UnityEngine.Object.FindObjectOfType<TestButtonScript>();
        // The first offer attempt ran with the starting balances; gold and cash are added before
        // the offer is tried again.
        testButtons.OnAddGold();
        testButtons.OnAddGold();
        testButtons.OnAddCash();
        ShowMenu();
        // Looked up again because the object found at the start belongs to the earlier Menu scene.
        levels = UnityEngine.Object.FindObjectOfType<LevelWindowManager>();
        levels.onSpecialOffersClicked();
        Engine.Step();
        levels.onSpecialOfferBuyClicked();
        Engine.Run(1);
        // DisabledButtons[3] is the only one given a Button by the Menu builder, and every reward
        // gun starts inactive, so the guns listed here are the ones the purchase switched on.
        Print("Offer bought", "Golden Eagle unlocked: " + Constants.getIsGunUnLocked(2), "Offer tab open: " + levels.DisabledButtons[3].GetComponent<UnityEngine.UI.Button>().interactable,
            "Reward guns shown: " + string.Join(", ", levels.RewardGuns.Where(gun => gun.activeSelf).Select(gun => gun.name)));
        ShowMenu();

        leaderBoard.OnShowLeaderBoard();

        ErrorScreenHandler error = UnityEngine.Object.FindObjectOfType<ErrorScreenHandler>();
        error.ShowErrorScreen("No connection", () => Print("Retry", "Connecting again"));
        // SendMessage calls the method named ErrorRetryPressed on the error object's scripts by
        // name, which reaches it even when it is not public.
        error.SendMessage("ErrorRetryPressed");

        EpisodePanelData episode = UnityEngine.Object.FindObjectOfType<EpisodePanelData>();
        // Index 2 is within the three episode sprites that the Menu builder supplies.
        episode.initialize(2);
        episode.UnlockEpisode();
        Print("Episode", episode.Title.text + ", image " + episode.ActiveImage.sprite.name + ", unlocked " + episode.ActivePanel.activeSelf);
    }

    /// <summary>
    /// Prints a header, then each line indented by three spaces; with no lines given, only the
    /// header is printed.
    /// </summary>
    static void Print(string screen, params string[] lines)
    {
        Console.WriteLine("== " + screen + " ==");
        foreach (string line in lines)
        {
            Console.WriteLine("   " + line);
        }
    }

    static void ShowMenu()
    {
        TopBarScript top = TopBarScript.Instance;
        // fillAmount runs from 0 to 1, so a fill of 0.8 prints as 80%.
        Print("Menu", "Gold " + top.GoldText.text + ", cash " + top.CashText.text + ", level " + top.LevelText.text + ", energy " + top.EnergyBar.fillAmount * 100 + "%");
    }

    static void ShowOffer(LevelWindowManager levels)
    {
        Print("Special offer", levels.SniperName.text, "Price " + levels.OriginalPriceText.text + " -> " + levels.DiscountedPriceText.text + " (" + levels.DiscountText.text + " off)", "Ends in " + levels.SpecialOfferTimer.text);
    }

    static void ShowTutorial(GunBuyStoreTutorial tutorial)
    {
        // The pointers are checked in tutorial order, and Show keeps at most one of them active,
        // so this finds that one or null; Unity's object truth test then picks the "nothing shown"
        // text.
        GameObject pointer = new[] { tutorial.WelcomeDialogue, tutorial.GunSelection, tutorial.GunBuy, tutorial.GunBuyConfirmation, tutorial.GunEquip, tutorial.Play }.FirstOrDefault(step => step.activeSelf);
        Print("Store tutorial", pointer ? pointer.name + " shown" : "nothing shown");
    }

    static void ShowGun(NewStoreScript store)
    {
        // The store's counter serves as an index into GunNames, which the Menu builder fills with
        // one Text per gun.
        int gun = store.gunMoveCounter;
        Print("Store", store.GunNames[gun].text.Replace("\n", " / "), "Price " + store.GunPrice.text,
            "Damage " + store.DamageBar.fillAmount.ToString("0.00") + ", stability " + store.StabilityBar.fillAmount.ToString("0.00") + ", zoom " + store.ZoomBar.fillAmount.ToString("0.00") + ", clip " + store.ClipSizeBar.fillAmount.ToString("0.00"),
            store.ButtonBuyGun.activeSelf ? "Buy" : store.EquippedTag.activeSelf ? "Equipped" : store.ButtonquipGun.activeSelf ? "Equip" : "Needs level");
    }

    /// <summary>
    /// The menu's Start button: the selected mission through the loading screen.
    /// </summary>
    static void StartMission()
    {
        // The selection and the loading screen's target are both set before LoadingScene loads, so
        // the loading screen knows where to move on to.
        Constants.Selected_Level = LevelInfoManager.Instance.SelectedSniperLevel;
        SwitchScreenScript.Target = "Level1";
        Application.LoadLevel("LoadingScene");
        WaitForScene("Level1");
    }

    static void WaitForScene(string scene)
    {
        // One frame first, so the loading scene's TextMesh exists before it is searched for.
        Engine.Step();
        TextMesh loading = UnityEngine.Object.FindObjectOfType<TextMesh>();
        string shown = "";
        while (Application.loadedLevelName != scene)
        {
            Engine.Step();
            // shown starts empty, so the first non-empty loading text prints, and after that a
            // line prints only when the text changes.
            if (loading.text != shown) Print("Loading", loading.text + " -> " + SwitchScreenScript.Target);
            shown = loading.text;
        }
    }

    /// <summary>
    /// The gameplay's part: the mission is begun, played and won or lost, and its outcome handed to
    /// the results screen.
    /// </summary>
    static LevelWinFail PlayMission(int headShots, int shots, float seconds, bool lost)
    {
        Print("Mission " + Constants.Selected_Level, "Started");
        // Marks the mission as begun, then lets one frame pass so the level can react before the
        // blood spill is triggered.
        Constants.BeginPressed = true;
        Engine.Step();
        bloodSpillScript blood = UnityEngine.Object.FindObjectOfType<bloodSpillScript>();
        blood.spillBlood(blood.transform, 0.5f);
        // The Step above already ran one frame, so one frame's deltaTime is taken off the run.
        Engine.Run(seconds - Time.deltaTime);
        // Levels are numbered from 1, so level 2 reads index 1, which holds CashCost 140 and
        // MinimumXP 120 as Scenes.Episodes builds them.
        Sniper3DLevelData data = UnityEngine.Object.FindObjectOfType<Sniper3dEpisodeInfo>()._EpisodeData[0]._LevelData[Constants.Selected_Level - 1];
        Constants.CashReward = data.CashCost;
        Constants.Level_XP = data.MinimumXP;
        Constants.HeadShots = headShots;
        Constants.Bullet_Fired = shots;
        Constants.isGameOver = lost;
        // The Level builder names its root after the loaded scene and leaves its LevelWinFail
        // child inactive, so activating that child here opens the results screen with the outcome
        // stored just above.
        GameObject.Find(Application.loadedLevelName).transform.FindChild("LevelWinFail").gameObject.SetActive(true);
        Engine.Run(6);
        LevelWinFail results = UnityEngine.Object.FindObjectOfType<LevelWinFail>();
        Print("Results", (results.WinTitle.activeSelf ? "Mission complete" : "Mission failed") + " in " + seconds + " s",
            "Cash " + results.CashReward.text + ", time bonus " + results.TimeBonusText.text + ", accuracy " + results.AccuracyText.text + ", headshots " + results.HeadShots.text,
            "Total " + results.TotalReward.text + ", gems " + results.TotalRewardGems.text, "Blood spill at " + blood.bloodSpill.transform.position,
            "Buttons: " + string.Join(", ", new[] { "Menu", "Next", "Retry" }.Where(button => GameObject.Find(button) != null)));
        return results;
    }
}
