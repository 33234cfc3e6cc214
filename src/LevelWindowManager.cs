/*
 * Drives a level-selection window with four tabs: normal missions, boss missions, endless and a
 * special gun offer, numbered 0 to 3 in DisabledButtons and SelectedButtons. Each tab handler sets
 * LevelInfoManager.SelectedLevelType and then calls AnimatePanelsOnScreenView, which slides the
 * panels according to that type. Level details and the arrow buttons read the 1-based
 * SelectedSniperLevel or SelectedBossLevel from the LevelInfoManager singleton, always from
 * episode 0 of the matching episode info. Start runs once as a coroutine: it syncs the unlocked
 * level, applies boss and endless unlock progress, picks the opening tab and sizes the progress
 * bars. After the first frame ends, it reads the running special offer. Update keeps the offer
 * countdown current and restarts the offer when time runs out, and the buy handler repeats that
 * restart after a purchase.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelWindowManager : MonoBehaviour
{
    /// <summary>
    /// Level data for the normal missions tab; only _EpisodeData[0] is ever shown, and its level
    /// count bounds OnNextMission.
    /// </summary>
    public Sniper3dEpisodeInfo NormalLevelsInfo;
    /// <summary>
    /// Level data for the boss tab; as with the normal data, only episode 0 feeds the level text.
    /// </summary>
    public Sniper3dEpisodeInfo BossLevelInfo;
    public GameObject LevelsPanel;
    public GameObject EndlessPanel;

    public AnimateTweenUsingPositionArray SpecialOfferPanel;
    public AnimateTweenUsingPositionArray MissionsPanel;
    public AnimateTweenUsingPositionArray EndlessPanelTween;
    public AnimateTweenUsingPositionArray MissionsButtons;

    public Text MissionTitle;
    public Text MissionTarget;
    public Text MissionDescription;

    public Image PrevButton, NextButton;

    public GameObject BossLockedButton;
    public GameObject EndlessLockedButton;

    public GameObject MissionsFillBar, BossFillBar;
    public Text EnergyValue, GoldValue, XPValue;

    /// <summary>
    /// Tab cover objects, indexed by tab: 0 normal, 1 boss, 2 endless, 3 special offer; index 3
    /// also holds the Button that is made non-interactable when no offer gun exists.
    /// </summary>
    public GameObject[] DisabledButtons;
    /// <summary>
    /// Highlight objects with the same tab indexing as DisabledButtons; exactly the chosen one is
    /// active.
    /// </summary>
    public GameObject[] SelectedButtons;

    public GameObject menuScreenModel;
    /// <summary>
    /// One camera object per boss level, picked by SelectedBossLevel - 1, so it needs at least as
    /// many entries as the highest reachable boss level.
    /// </summary>
    public GameObject[] _3DModelsCameras;

    public GameObject RenderPlane;
    public GameObject bossOverlay;
	public GameObject EndlessOverlay;

    public GameObject StartButton, BuyButton;
    public Text bossOverlayText;
	public Text EndlessOverlayText;

    //Buy Sniper Data
    public Text OriginalPriceText, DiscountedPriceText, DiscountText, DiscountText1, SpecialOfferTimer, SniperName;
    /// <summary>
    /// Offer gun models, indexed by the offer's gunModelIndex; RewardGuns uses the same index.
    /// </summary>
    public GameObject[] GunsModels;

    //Congrats Panel
    public AnimateTweenUsingPositionArray CongratsPanel;
    public GameObject[] RewardGuns;
    public Text RewardAmount;
    public Text RewardType;
    public Text GunBuyRewradDescription;
    public GameObject rewardIcon;

    /// <summary>
    /// Found by type in Start before the first yield, so the buy handlers need Start to have begun
    /// before they run.
    /// </summary>
    private SmartDiscountManager discountManager;
    /// <summary>
    /// Limits the old-save level migration in SetLatestLevel to the first call on this instance.
    /// </summary>
    private bool isFirstTime = true;
    private int LatestNormalLevel = 0;
    private NewStoreScript storeScript;

    public MissionsScreenTutorialManager missionTutorialManager;

    /// <summary>
    /// Set when Start opens the boss tab, so the later default switch to the normal tab is skipped.
    /// </summary>
    bool MissionTypeClicked;
    System.TimeSpan ts;
    /// <summary>
    /// The offer the buy button acts on, taken in Start after the first frame and again whenever
    /// the offer tab opens.
    /// </summary>
    SmartDiscountManager.DiscountedGunData discountedGunData;

    private void Awake()
    {
        SetBossLevelsInfoData();
    }

    /// <summary>
    /// Sets LevelToUnlockEpisode to 0 on boss episodes at indices 0 up to the normal episode count;
    /// this runs in Awake, before OnEnable and Start.
    /// </summary>
    private void SetBossLevelsInfoData()
    {
        for (int i = 0; i < NormalLevelsInfo._EpisodeData.Length; i++)
        {
            BossLevelInfo._EpisodeData[i].LevelToUnlockEpisode = 0;
        }
    }

    void OnEnable()
    {
        SetLevelsInfoData();
    }

    /// <summary>
    /// Passes each text field of every normal level through TranslateChinese.GetChineseText and
    /// writes the result back into the same shared level objects. Because this runs on every
    /// enable, each later enable passes the previous result through again.
    /// </summary>
    void SetLevelsInfoData()
    {
        for (int i = 0; i < NormalLevelsInfo._EpisodeData.Length; i++)
        {
            for (int j = 0; j < NormalLevelsInfo._EpisodeData[i]._LevelData.Length; j++)
            {
                NormalLevelsInfo._EpisodeData[i]._LevelData[j].Title = TranslateChinese.GetChineseText(NormalLevelsInfo._EpisodeData[i]._LevelData[j].Title);
                NormalLevelsInfo._EpisodeData[i]._LevelData[j].Message1 = TranslateChinese.GetChineseText(NormalLevelsInfo._EpisodeData[i]._LevelData[j].Message1);

                NormalLevelsInfo._EpisodeData[i]._LevelData[j].Objective = TranslateChinese.GetChineseText(NormalLevelsInfo._EpisodeData[i]._LevelData[j].Objective);

                NormalLevelsInfo._EpisodeData[i]._LevelData[j].Target = TranslateChinese.GetChineseText(NormalLevelsInfo._EpisodeData[i]._LevelData[j].Target);

                NormalLevelsInfo._EpisodeData[i]._LevelData[j].Intel = TranslateChinese.GetChineseText(NormalLevelsInfo._EpisodeData[i]._LevelData[j].Intel);

                NormalLevelsInfo._EpisodeData[i]._LevelData[j].WinCaseMessage = TranslateChinese.GetChineseText(NormalLevelsInfo._EpisodeData[i]._LevelData[j].WinCaseMessage);

                NormalLevelsInfo._EpisodeData[i]._LevelData[j].FailCaseMessage = TranslateChinese.GetChineseText(NormalLevelsInfo._EpisodeData[i]._LevelData[j].FailCaseMessage);
            }
        }
    }

    /// <summary>
    /// Logs every normal level's fields, one entry per level, with its episode's name and unlock
    /// level repeated on each entry.
    /// </summary>
    void DebugNormalLevelsInfoData()
    {
        Debug.Log("哈哈哈:  NormalLevelsInfo的长度 " + NormalLevelsInfo._EpisodeData.Length);

        for (int i = 0; i < NormalLevelsInfo._EpisodeData.Length; i++)
        {
            for (int j = 0; j < NormalLevelsInfo._EpisodeData[i]._LevelData.Length; j++)
            {
                Debug.Log("哈哈哈: NormalLevelsInfo EpisodeName:" + NormalLevelsInfo._EpisodeData[i].EpisodeName
                        + "  \nLvel To Unlock" + NormalLevelsInfo._EpisodeData[i].LevelToUnlockEpisode
                        + "  \nLevel Date长度：" + NormalLevelsInfo._EpisodeData[i]._LevelData.Length
                        + "  \nLevel Date 内容  title：" + NormalLevelsInfo._EpisodeData[i]._LevelData[j].Title
                        + "  \nLevel Date 内容  Message1：" + NormalLevelsInfo._EpisodeData[i]._LevelData[j].Message1
                        + "  \nLevel Date 内容  Objective：" + NormalLevelsInfo._EpisodeData[i]._LevelData[j].Objective
                        + "  \nLevel Date 内容  Target：" + NormalLevelsInfo._EpisodeData[i]._LevelData[j].Target
                        + "  \nLevel Date 内容  Intel：" + NormalLevelsInfo._EpisodeData[i]._LevelData[j].Intel
                        + "  \nLevel Date 内容  Message2：" + NormalLevelsInfo._EpisodeData[i]._LevelData[j].Message2
                        + "  \nLevel Date 内容  WinCaseMessage：" + NormalLevelsInfo._EpisodeData[i]._LevelData[j].WinCaseMessage
                        + "  \nLevel Date 内容  FailCaseMessage：" + NormalLevelsInfo._EpisodeData[i]._LevelData[j].FailCaseMessage
                        + "  \nLevel Date 内容  CashCost：" + NormalLevelsInfo._EpisodeData[i]._LevelData[j].CashCost
                        + "  \nLevel Date 内容  EnergyCost：" + NormalLevelsInfo._EpisodeData[i]._LevelData[j].EnergyCost
                        + "  \nLevel Date 内容  RecommendedGunId：" + NormalLevelsInfo._EpisodeData[i]._LevelData[j].RecommendedGunId
                        + "  \nLevel Date 内容  MinimumXP：" + NormalLevelsInfo._EpisodeData[i]._LevelData[j].MinimumXP
                        + "\n");


            }

        }
    }

    /// <summary>
    /// Logs the same fields as DebugNormalLevelsInfoData, but reads them from the boss level data.
    /// </summary>
    void DebugBossLevelInfoData()
    {
        Debug.Log("哈哈哈:  NormalLevelsInfo的长度 " + BossLevelInfo._EpisodeData.Length);

        for (int i = 0; i < BossLevelInfo._EpisodeData.Length; i++)
        {
            for (int j = 0; j < BossLevelInfo._EpisodeData[i]._LevelData.Length; j++)
            {
                Debug.Log("哈哈哈: NormalLevelsInfo EpisodeName:" + BossLevelInfo._EpisodeData[i].EpisodeName
                        + "  \nLvel To Unlock" + BossLevelInfo._EpisodeData[i].LevelToUnlockEpisode
                        + "  \nLevel Date长度：" + BossLevelInfo._EpisodeData[i]._LevelData.Length
                        + "  \nLevel Date 内容  title：" + BossLevelInfo._EpisodeData[i]._LevelData[j].Title
                        + "  \nLevel Date 内容  Message1：" + BossLevelInfo._EpisodeData[i]._LevelData[j].Message1
                        + "  \nLevel Date 内容  Objective：" + BossLevelInfo._EpisodeData[i]._LevelData[j].Objective
                        + "  \nLevel Date 内容  Target：" + BossLevelInfo._EpisodeData[i]._LevelData[j].Target
                        + "  \nLevel Date 内容  Intel：" + BossLevelInfo._EpisodeData[i]._LevelData[j].Intel
                        + "  \nLevel Date 内容  Message2：" + BossLevelInfo._EpisodeData[i]._LevelData[j].Message2
                        + "  \nLevel Date 内容  WinCaseMessage：" + BossLevelInfo._EpisodeData[i]._LevelData[j].WinCaseMessage
                        + "  \nLevel Date 内容  FailCaseMessage：" + BossLevelInfo._EpisodeData[i]._LevelData[j].FailCaseMessage
                        + "  \nLevel Date 内容  CashCost：" + BossLevelInfo._EpisodeData[i]._LevelData[j].CashCost
                        + "  \nLevel Date 内容  EnergyCost：" + BossLevelInfo._EpisodeData[i]._LevelData[j].EnergyCost
                        + "  \nLevel Date 内容  RecommendedGunId：" + BossLevelInfo._EpisodeData[i]._LevelData[j].RecommendedGunId
                        + "  \nLevel Date 内容  MinimumXP：" + BossLevelInfo._EpisodeData[i]._LevelData[j].MinimumXP
                        + "\n");


            }

        }
    }

    IEnumerator Start()
    {
        // Registers this object's tween with the main menu as its LevelModes handle.
        SingeltonBase<MainMenuManager>.Instance.LevelModes = GetComponent<AnimateTweenUsingPositionArray>();
        // Must come before the unlock checks, since they compare against UnlockedSniperLevel,
        // which SetLatestLevel may overwrite.
        SetLatestLevel();

        // The boss threshold rises by 5 for each boss already unlocked. With UnlockBossAt 10 and
        // one boss unlocked, the threshold is 15, so level 15 or higher counts one more boss here.
        if (SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel >=
            SingeltonBase<LevelInfoManager>.Instance.UnlockBossAt + (5 * SingeltonBase<LevelInfoManager>.Instance.NumOfBossesUnlocked))
        {
            // The first unlock opens the boss tab right away; later unlocks just raise the count.
            if (SingeltonBase<LevelInfoManager>.Instance.UnlockBossFirstTime == 0)
            {
                SingeltonBase<LevelInfoManager>.Instance.UnlockBossFirstTime = 1;
                MissionTypeClicked = true;

                onBossMissionsClicked();
                SingeltonBase<LevelInfoManager>.Instance.NumOfBossesUnlocked++;
            }
            else
            {
                SingeltonBase<LevelInfoManager>.Instance.NumOfBossesUnlocked++;
                // Caps UnlockedBossLevel at 5: from 4 it becomes 5, and from 5 it stays at 5.
                if ((SingeltonBase<LevelInfoManager>.Instance.UnlockedBossLevel + 1) <= 5)
                {
                    SingeltonBase<LevelInfoManager>.Instance.UnlockedBossLevel++;
                }
            }
        }

        // The first time endless unlocks, the normal tab is forced, even if the boss tab was just
        // opened above.
        if (SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel >=
            SingeltonBase<LevelInfoManager>.Instance.UnlockEndlessAt
            && SingeltonBase<LevelInfoManager>.Instance.UnlockEndlessFirstTime == 0)
        {
            SingeltonBase<LevelInfoManager>.Instance.UnlockEndlessFirstTime = 1;
            onNormalMissionsClicked();
        }

        else if (!MissionTypeClicked)
            onNormalMissionsClicked();

        // Bar width grows with finished missions out of 30: UnlockedSniperLevel 16 gives (16 - 1)
        // / 30 = 0.5.
        MissionsFillBar.transform.localScale = new Vector3((SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel - 1) / 30.0f, 1, 1);

        // Below the boss threshold the boss bar stays empty; after that it shows completed bosses
        // out of 5, so 3 completed gives 0.6.
        if (SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel < SingeltonBase<LevelInfoManager>.Instance.UnlockBossAt)
        {
            BossFillBar.transform.localScale = new Vector3(0f, 1, 1);
        }
        else
        {
            BossFillBar.transform.localScale = new Vector3(SingeltonBase<LevelInfoManager>.Instance.BossLevelsCompleted / 5.0f, 1, 1);
        }

        discountManager = UnityEngine.Object.FindObjectOfType<SmartDiscountManager>();
        storeScript = UnityEngine.Object.FindObjectOfType<NewStoreScript>();

        // Waits for the end of the first frame before the offer is read from SmartDiscountManager.
        yield return new WaitForEndOfFrame();

        discountedGunData = SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject;

        // With no offer gun, the offer tab button is made non-interactable and the timer shows the
        // "--:--" marker, which Update then leaves in place.
        if (SingeltonBase<SmartDiscountManager>.Instance.GunFound == 0)
        {
            DisabledButtons[3].GetComponent<Button>().interactable = false;
            SpecialOfferTimer.text = "--:--";
        }
    }

    void Update()
    {
        ts = SingeltonBase<SmartDiscountManager>.Instance.RemainingOfferTime();
        // Days, hours, minutes and seconds, each padded to two digits. 1 day, 2 h, 3 min and 4 s
        // shows as "01:02:03:04". With no offer gun, the "--:--" marker stays.
        if (SingeltonBase<SmartDiscountManager>.Instance.GunFound != 0)
        {
            SpecialOfferTimer.text = string.Format("{0:00}:{1:00}:{2:00}:{3:00}", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
        }

        // Runs every frame whether or not a gun was found. When the time is up, the current
        // offer's end is logged, the discount is recalculated and a new end time is set OfferDays
        // ahead of now, so the next frame sees positive time again.
        if (ts.TotalSeconds <= 0)
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":Ended");
            SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun();
            SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime = System.DateTime.Now;
            SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime = SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime.AddDays(SingeltonBase<SmartDiscountManager>.Instance.OfferDays);

            // Read after the recalculation, so this event names whatever gun RunningOfferObject
            // holds after that call.
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":Started");

        }
    }

    public void onNormalMissionsClicked()
    {
        Constants.IsLevelSelected = true;
        setDisabledButtons(0);
        setSelectedButton(0);
        SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType = LevelInfoManager.LevelType.Missions;
        // Always shows episode 0 at the current SelectedSniperLevel; arrows are refreshed after
        // SelectedLevelType is set, because UpdateArrowButtons checks that type.
        UpdateLevelInfo(NormalLevelsInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel, MissionTitle, MissionTarget, MissionDescription); UpdateArrowButtons();
        // Normal missions show no 3D boss preview, so every camera and the render plane are turned
        // off.
        for (int i = 0; i < _3DModelsCameras.Length; i++)
        {
            _3DModelsCameras[i].SetActive(false);
        }
        RenderPlane.SetActive(false);
        StartButton.SetActive(true);
        bossOverlay.SetActive(false);
        EndlessOverlay.SetActive(false);
        DisableSpecialOffersPanel();

        AnimatePanelsOnScreenView();
    }

    public void onBossMissionsClicked()
    {
        setDisabledButtons(1);
        setSelectedButton(1);
        SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType = LevelInfoManager.LevelType.Boss;
        // Shows the selected boss level's text, then switches on its preview camera through
        // Update3DModelCamera.
        UpdateLevelInfo(BossLevelInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel, MissionTitle, MissionTarget, MissionDescription);
        UpdateArrowButtons();
        Update3DModelCamera();
        StartButton.SetActive(true);
        bossOverlay.SetActive(false);
        EndlessOverlay.SetActive(false);
        DisableSpecialOffersPanel();

        AnimatePanelsOnScreenView();
    }

    /// <summary>
    /// Turns all preview cameras off and then switches on only the one for the selected boss, so
    /// SelectedBossLevel 3 shows camera index 2. A SelectedBossLevel of 0 or above the camera count
    /// is out of range.
    /// </summary>
    public void Update3DModelCamera()
    {
        for (int i = 0; i < _3DModelsCameras.Length; i++)
        {
            _3DModelsCameras[i].SetActive(false);
        }
        _3DModelsCameras[SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel - 1].SetActive(true);
        RenderPlane.SetActive(true);

    }

    public void onEndlessMissionsClicked()
    {
        Debug.Log( "onEndlessMissionsClicked111111");
        // Until the endless tutorial is done, the tutorial manager is asked to enforce the play
        // button.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughEndlessTutorial())
        {
            missionTutorialManager.EnforcePlayButton();
        }
        Debug.Log("onEndlessMissionsClicked2222");
        setDisabledButtons(2);
        setSelectedButton(2);
        SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType = LevelInfoManager.LevelType.Endless;
        // Level text and arrows are left unchanged, and only the render plane is turned off; the
        // preview cameras keep their state.
        RenderPlane.SetActive(false);
        StartButton.SetActive(true);
        bossOverlay.SetActive(false);
        EndlessOverlay.SetActive(false);
        DisableSpecialOffersPanel();
        AnimatePanelsOnScreenView();

    }

    public void onSpecialOffersClicked()
    {
        setDisabledButtons(3);
        setSelectedButton(3);
        SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType = LevelInfoManager.LevelType.SpecialOffer;

        // The start button is swapped for the buy button; every other tab handler hides the buy
        // button through DisableSpecialOffersPanel.
        StartButton.SetActive(false);
        BuyButton.SetActive(true);

        discountedGunData = SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject;

        // Shows only the model whose index matches gunModelIndex and fills the offer texts for it;
        // if no index matches, all models are hidden and the texts keep their old values.
        for (int i = 0; i < GunsModels.Length; i++)
        {
            if (i == discountedGunData.gunModelIndex)
            {
                GunsModels[discountedGunData.gunModelIndex].SetActive(true);

                UpdateSpecialOfferTextes(discountedGunData);
            }
            else
                GunsModels[i].SetActive(false);
        }

        AnimatePanelsOnScreenView();

        SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":LevelSelection:Show");
    }

    /// <summary>
    /// Index 1 is the position used for panels a mode puts away; the 0 here, against 0.1 in
    /// AnimatePanelsOnScreenView, is the third argument passed to MoveToPostion.
    /// </summary>
    public void DisableSpecialOffersPanel()
    {
        BuyButton.SetActive(false);
        SpecialOfferPanel.MoveToPostion(1, false, 0f);
    }

    /// <summary>
    /// Buys with coins when the player has at least the discounted price; otherwise, it starts the
    /// in-app purchase named by the offer. The coin path hands the gun id and price to the store,
    /// buys and selects the gun, shows the reward, returns to the normal tab and restarts the offer
    /// the same way Update does.
    /// </summary>
    public void onSpecialOfferBuyClicked()
    {
        if (Constants.getPlayerCoins() >= discountedGunData.DiscountedPrice)
        {
            storeScript.gunMoveCounter = discountedGunData.GunId;
            storeScript.DiscountedPrice = discountedGunData.DiscountedPrice;

            storeScript.OnBuyGun();

            //CongratsPanel
            if (UnityEngine.Object.FindObjectOfType<CongratsPanel>())
            {
				UnityEngine.Object.FindObjectOfType<CongratsPanel>().InAnimation();
            }
            RewardGuns[discountedGunData.gunModelIndex].SetActive(true);

            storeScript.OnSelectGun();

            onNormalMissionsClicked();

            // Raises the claimed-offer count on the instance found in Start, before the discount
            // is recalculated.
            discountManager.LastIAPClaimed++;

            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":Ended");
            SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun();
            SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime = DateTime.Now;
            SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime = SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime.AddDays(SingeltonBase<SmartDiscountManager>.Instance.OfferDays);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":Started");


            // Recalculation may find no further gun; in that case, the offer tab is locked as in
            // Start.
            if (SingeltonBase<SmartDiscountManager>.Instance.GunFound == 0)
            {
                DisabledButtons[3].GetComponent<Button>().interactable = false;
                SpecialOfferTimer.text = "--:--";
            }
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":BuyButton:GunPurchased");
        }
        else
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":BuyButton:IAPCalled");
            InAppHandler.Purchase_Gold(discountedGunData.inappString);
        }
    }

    /// <summary>
    /// Repeats the post-purchase steps of the coin path (select gun, normal tab, claimed count,
    /// recalculation, lock check), but without buying through the store, without resetting the
    /// offer end time and without logging events.
    /// </summary>
    public void onSpecialOfferConfirmation()
    {
        storeScript.OnSelectGun();

        onNormalMissionsClicked();

        discountManager.LastIAPClaimed++;
        SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun();


        if (SingeltonBase<SmartDiscountManager>.Instance.GunFound == 0)
        {
            DisabledButtons[3].GetComponent<Button>().interactable = false;
            SpecialOfferTimer.text = "--:--";
        }
    }

    /// <summary>
    /// Steps forward one level within the current tab. Missions stop at the level count of episode
    /// 0, and bosses at the boss level count; the endless and offer types do nothing.
    /// </summary>
    public void OnNextMission()
    {
        switch (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType)
        {
            case LevelInfoManager.LevelType.Missions:
                // With 30 levels, the step is taken up to 29 and blocked at 30, keeping LvlNum - 1
                // inside the level array.
                if (SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel < NormalLevelsInfo._EpisodeData[0]._LevelData.Length)
                {
                    Constants.IsLevelSelected = true;
                    SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel++;
                    UpdateArrowButtons();
                    UpdateLevelInfo(NormalLevelsInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel, MissionTitle, MissionTarget, MissionDescription);
                }
                break;

            case LevelInfoManager.LevelType.Boss:
                if (SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel < BossLevelInfo._EpisodeData[0]._LevelData.Length)
                {
                    SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel++;
                    UpdateArrowButtons();
                    UpdateLevelInfo(BossLevelInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel, MissionTitle, MissionTarget, MissionDescription);
                    // The boss preview follows the new level, keeping the camera index in step
                    // with SelectedBossLevel.
                    Update3DModelCamera();
                }
                break;
        }
    }

    /// <summary>
    /// Steps back one level, never below 1, since levels are 1-based and UpdateLevelInfo reads
    /// index LvlNum - 1.
    /// </summary>
    public void OnPreviousMission()
    {
        switch (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType)
        {
            case LevelInfoManager.LevelType.Missions:
                if (SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel > 1)
                {
                    Constants.IsLevelSelected = true;
                    SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel--;
                    UpdateArrowButtons();
                    UpdateLevelInfo(NormalLevelsInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel, MissionTitle, MissionTarget, MissionDescription);
                }
                break;

            case LevelInfoManager.LevelType.Boss:
                if (SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel > 1)
                {
                    SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel--;
                    UpdateArrowButtons();
                    UpdateLevelInfo(BossLevelInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel, MissionTitle, MissionTarget, MissionDescription);
                    Update3DModelCamera();
                }
                break;
        }
    }

    /// <summary>
    /// For a save where SetPreferenceForOldPlayers is still 0, replaces UnlockedSniperLevel with
    /// the stored latest level once and marks the save. On every call, the selection then jumps to
    /// the highest unlocked level.
    /// </summary>
    public void SetLatestLevel()
    {
        if (isFirstTime)
        {
            if (SingeltonBase<LevelInfoManager>.Instance.SetPreferenceForOldPlayers == 0)
            {
                if (SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel != GetLatestLevel())
                {
                    SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel = GetLatestLevel();
                }

                // Set even when the levels already matched, so the check never runs again for this
                // save.
                SingeltonBase<LevelInfoManager>.Instance.SetPreferenceForOldPlayers = 1;
            }

            isFirstTime = false;
        }

        SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel = SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel;
    }

    public int GetLatestLevel()
    {
        return PreferenceManager.getLatestLevel();
    }

    /// <summary>
    /// LvlNum is 1-based and must lie from 1 to the level count. Level 4 of 30 shows the title "4 /
    /// 30" and reads element 3. Intel goes through Constants.ResolveTextSize with 25 before
    /// display.
    /// </summary>
    public void UpdateLevelInfo(Sniper3DLevelInfo levelInfoObject, int LvlNum, Text TitleObj, Text TargetObj, Text DescObj)
    {
        TitleObj.text = LvlNum + " / " + levelInfoObject._LevelData.Length;
        TargetObj.text = levelInfoObject._LevelData[LvlNum - 1].Target;
        DescObj.text = Constants.ResolveTextSize(levelInfoObject._LevelData[LvlNum - 1].Intel, 25);
        EnergyValue.text = levelInfoObject._LevelData[LvlNum - 1].EnergyCost.ToString();
        GoldValue.text = levelInfoObject._LevelData[LvlNum - 1].CashCost.ToString();
    }

    /// <summary>
    /// Hides the cover of the chosen tab and shows all others. Then, while a mode is still locked,
    /// its cover is hidden and its locked button shown instead, whatever tab was chosen.
    /// </summary>
    public void setDisabledButtons(int i)
    {
        for (int index = 0; index < DisabledButtons.Length; index++)
        {
            if (index == i)
            {
                DisabledButtons[index].SetActive(false);
            }
            else
            {
                DisabledButtons[index].SetActive(true);
            }
        }

        // Locked buttons are only ever switched on here, never off.
        if (SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel < SingeltonBase<LevelInfoManager>.Instance.UnlockBossAt)
        {
            DisabledButtons[1].SetActive(false);
            BossLockedButton.SetActive(true);
        }

		if (SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel < SingeltonBase<LevelInfoManager>.Instance.UnlockEndlessAt)
        {
            DisabledButtons[2].SetActive(false);
            EndlessLockedButton.SetActive(true);
        }
    }

    public void setSelectedButton(int i)
    {
        for (int index = 0; index < SelectedButtons.Length; index++)
        {
            if (index == i)
            {
                SelectedButtons[index].SetActive(true);
            }
            else
            {
                SelectedButtons[index].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Both arrows are re-enabled first, so an arrow disabled for one level does not stay off after
    /// moving away. For endless and offer types, both stay enabled.
    /// </summary>
    void UpdateArrowButtons()
    {
        PrevButton.enabled = true;
        NextButton.enabled = true;

        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
        {
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel == 1)
            {
                PrevButton.enabled = false;
            }
            // Next is disabled at the highest unlocked level, not at the level count that bounds
            // OnNextMission.
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel == SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel)
            {
                NextButton.enabled = false;
            }

        }

        else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
        {
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel == 1)
            {
                PrevButton.enabled = false;
            }
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel == SingeltonBase<LevelInfoManager>.Instance.UnlockedBossLevel)
            {
                NextButton.enabled = false;
            }
        }
    }

    /// <summary>
    /// Once the boss has been unlocked, this acts like the boss tab. Before that, it shows an
    /// overlay with the mission count, hides the start button and moves the panels as boss mode
    /// does, without changing SelectedLevelType or the tab buttons.
    /// </summary>
    public void showBossUnlockRequirementMsg()
    {
        Debug.Log("showBossUnlockRequirementMsg11111");
        if (SingeltonBase<LevelInfoManager>.Instance.UnlockBossFirstTime == 1)
        {
            onBossMissionsClicked();
        Debug.Log("showBossUnlockRequirementMsg2222");
        }
        else
        {
        Debug.Log("showBossUnlockRequirementMsg2222");
            bossOverlay.SetActive(true);
            // Same threshold as in Start, minus one. With UnlockBossAt 10 and no bosses unlocked,
            // the text reads "Play 9 Missions to unlock".
            bossOverlayText.text = "Play " + (SingeltonBase<LevelInfoManager>.Instance.UnlockBossAt + (5 * SingeltonBase<LevelInfoManager>.Instance.NumOfBossesUnlocked) - 1).ToString() + " Missions to unlock";
            StartButton.SetActive(false);
            UpdateLevelInfo(BossLevelInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel, MissionTitle, MissionTarget, MissionDescription);
            DisableSpecialOffersPanel();

            SpecialOfferPanel.MoveToPostion(1, false, 0.1f);
            if (EndlessPanel.activeInHierarchy)
            {
                EndlessPanelTween.MoveToPostion(1, false, 0.1f);
            }
            // Moving out and then back in via the callback makes the panel visibly reload with the
            // new text.
            MissionsPanel.MoveToPostion(1, false, 0.1f, () =>
            {
                MissionsPanel.MoveToPostion(0, false, 0.1f);

            });

        }
    }

    /// <summary>
    /// Once endless is unlocked, this acts like the endless tab. Before that, it shows an overlay
    /// and moves the panels as endless mode does, leaving SelectedLevelType and the tab buttons
    /// unchanged.
    /// </summary>
    public void showEndlessUnlockRequirementMsg()
    {
        if (SingeltonBase<LevelInfoManager>.Instance.UnlockEndlessFirstTime == 1)
        {
            onEndlessMissionsClicked();
        }
        else {
			EndlessOverlay.SetActive(true);
			// With UnlockEndlessAt 20, the text reads "Play 19 Missions to unlock".
			EndlessOverlayText.text = "Play " + (SingeltonBase<LevelInfoManager>.Instance.UnlockEndlessAt - 1).ToString() + " Missions to unlock";
            StartButton.SetActive(false);
            DisableSpecialOffersPanel();

            SpecialOfferPanel.MoveToPostion(1, false, 0.1f);
            MissionsPanel.MoveToPostion(1, false, 0.1f);
            if (EndlessPanel.activeInHierarchy)
            {
                EndlessPanelTween.MoveToPostion(0, false, 0.1f);
            }

        }
    }

    /// <summary>
    /// The running pulse is cancelled and the scale reset to one, so the pulse always runs from 1
    /// to 2 and back, 0.5 s each way, looping until the next call cancels it.
    /// </summary>
    public void UpdateSpecialOfferTextes(SmartDiscountManager.DiscountedGunData discountedGunData)
    {
        OriginalPriceText.text = discountedGunData.OriginalPrice.ToString();
        DiscountedPriceText.text = discountedGunData.DiscountedPrice.ToString();
        LeanTween.cancel(DiscountedPriceText.gameObject);
        DiscountedPriceText.transform.localScale = Vector3.one;
        LeanTween.scale(DiscountedPriceText.gameObject, Vector2.one * 2, 0.5f).setLoopPingPong();
        // Both discount labels get the same value with a percent sign appended; 25 shows as "25%".
        DiscountText.text = discountedGunData.DiscountPercentage.ToString() + "%";
        DiscountText1.text = discountedGunData.DiscountPercentage.ToString() + "%";

        SniperName.text = discountedGunData.GunName;
    }

    /// <summary>
    /// Places the panels for the current SelectedLevelType: position 0 for the panel that mode
    /// shows, and 1 for the others. A type matching no branch moves nothing.
    /// </summary>
    public void AnimatePanelsOnScreenView()
    {
        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
        {
            SpecialOfferPanel.MoveToPostion(1, false, 0.1f);
            MissionsPanel.MoveToPostion(0, false, 0.1f);
            // The endless panel tween is touched only while that panel is active in the hierarchy.
            if (EndlessPanel.activeInHierarchy)
            {
                EndlessPanelTween.MoveToPostion(1, false, 0.1f);
            }

        }

        else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
        {
            SpecialOfferPanel.MoveToPostion(1, false, 0.1f);
            if (EndlessPanel.activeInHierarchy)
            {
                EndlessPanelTween.MoveToPostion(1, false, 0.1f);
            }
            // Boss mode slides the missions panel out and back in, so changing from one boss level
            // to the next is visibly refreshed.
            MissionsPanel.MoveToPostion(1, false, 0.1f, () =>
            {
                MissionsPanel.MoveToPostion(0, false, 0.1f);

            });
        }

        else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
        {
            SpecialOfferPanel.MoveToPostion(1, false, 0.1f);
            MissionsPanel.MoveToPostion(1, false, 0.1f);
            if (EndlessPanel.activeInHierarchy)
            {
                EndlessPanelTween.MoveToPostion(0, false, 0.1f);
            }

        }

        else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.SpecialOffer)
        {
            // Offer mode puts both level panels away and brings in the offer panel last.
            MissionsPanel.MoveToPostion(1, false, 0.1f);
            if (EndlessPanel.activeInHierarchy)
            {
                EndlessPanelTween.MoveToPostion(1, false, 0.1f);
            }
            SpecialOfferPanel.MoveToPostion(0, false, 0.1f);
        }
    }

}
