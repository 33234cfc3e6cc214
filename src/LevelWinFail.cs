/*
 * Runs the end-of-mission results screen. When enabled, it hides the gameplay UI and works out the
 * time and accuracy bonuses and the reward texts. It also updates tutorial and progress
 * preferences and starts a staged count-up of the stats. The result then goes to the server
 * through ServerCallHandler.SyncMissionComplete, which is retried until it succeeds; only then do
 * the main panel and the win or fail background appear. Start rearranges the bottom-bar buttons
 * and requests ads, and Update keeps leaderboard objects hidden. The Menu, Retry and Next handlers
 * reset the shared Constants counters and load "LoadingScene", with SwitchScreenScript.Target
 * naming the scene to reach.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class LevelWinFail : MonoBehaviour 
{
    /// <summary>
    /// Substring looked for in the loaded scene name. A match gives one kill point in SetValues,
    /// and any other scene gives zero.
    /// </summary>
    private const string TrainingLevel = "TrainingLevel";
    public AnimateTweenUsingPositionArray MainScreen;
    public AnimateTweenUsingPositionArray BottomArea;
    public GameObject bgscreenWin;
    public GameObject bgscreenFail;
    public Text CashReward;
    public Text TimeBonusText;
    public Text AccuracyText;
    public Text HeadShots;
    public Text TotalReward;
    public Text TotalRewardGems;
    public Text Message;
    public Text totalKP;

    public GameObject WinTitle;
    public GameObject LoseTitle;
    public GameObject MenuButton;
    public GameObject HudItems;
    public GameObject GameItems;
    public MouseLook ControlScript;

    int reward;
    int xp;

    Sniper3dEpisodeInfo _EpisodeInfo;

    Sniper3DEnemyHandler enemyhandler;

    public Text connectingScreenTxt;

    public Transform [] WinContextComponents;
    public Transform [] FailContextComponents;

    public AnimateTweenUsingPositionArray retryOnlyDialouge;

    public AnimateTweenUsingPositionArray MissionCash;
    public AnimateTweenUsingPositionArray TimeBonusCash;
    public AnimateTweenUsingPositionArray AccuracyCash;
    public AnimateTweenUsingPositionArray HeadShotCash;

    /// <summary>
    /// Delay in seconds before a failed mission is reported to the server. OnEnable sets it to 0 on
    /// game over, and ServerCallMissionComplete waits 1 second and then waitTime - 1 seconds. With
    /// 4 that is 1 + 3 = 4 s. With 0 the second wait is negative and ends at once, so the delay is
    /// about 1 s.
    /// </summary>
    float waitTime = 4f; // wait time for retry and win or lose connecting screen

    /// <summary>
    /// Set in SetValues and shown by AnimateStats. The time bonus stays between 10 and 100.
    /// </summary>
    float timeBonusValue;
    float AccuracyValue;

    /// <summary>
    /// Set true in SetValues when Constants.getLevelKP returns 0.
    /// </summary>
    bool IsMissionAFailure;

    /// <summary>
    /// Unity calls OnEnable before Start, so SetValues has already run and filled the texts by the
    /// time this runs.
    /// </summary>
    void Start()
    {
        _EpisodeInfo = FindObjectOfType<Sniper3dEpisodeInfo>();

        Constants.missionEnded = true;
        SingeltonBase<TGBTapdaqHandler>.Instance.ShowLevelEndAd();
        SingeltonBase<TGBTapdaqHandler>.Instance.ShowCrossPromotionOnNoInventory(Constants.Selected_Level);
        // The bottom bar's layout group is switched off first so that the hand-set sizes and
        // positions in SetPos are not overwritten by the layout.
        SetLayoutGroupFalse();
        SetPos();
        HideBtn();
        ShowFullScreenVideo1();
        ShowInterstitialAd2();
        ShowBanner1();
       

    }

    /// <summary>
    /// Reaches the current Android activity through UnityPlayer.currentActivity and calls its
    /// showFullScreenVideo1 method with an integer argument. What the argument means is decided on
    /// the Java side.
    /// </summary>
    public void ShowFullScreenVideo1()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");


        jo.Call("showFullScreenVideo1", 7);
    }

    /// <summary>
    /// Same bridge as ShowFullScreenVideo1, but it calls the activity's showInterstitialAd2.
    /// </summary>
    public void ShowInterstitialAd2()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");


        jo.Call("showInterstitialAd2", 5);
    }

    /// <summary>
    /// Runs HideBtn every frame, so any leaderboard object that becomes active while this screen is
    /// up is switched off again.
    /// </summary>
    void Update()
    {
        HideBtn();
    }

    void SetLayoutGroupFalse()
    {
        // GameObject.Find returns only active objects. If "BottomBar" is missing or inactive, go
        // is null and the next line throws.
        GameObject go= GameObject.Find("BottomBar");
    go.GetComponent<HorizontalLayoutGroup>().enabled = false;
    }

    /// <summary>
    /// Next and Retry are sized and placed by hand, because the layout group is turned off first in
    /// Start. Both take the Menu button's size through MenuButton, which a tutorial win may hide. Next
    /// and Retry share one position, so only one of them is expected to be shown.
    /// </summary>
    void SetPos()
    {
        // Menu is moved to the left slot at x = -130. Next and Retry both go to x = 130.
        if (GameObject.Find("Menu") != null)
        {
            GameObject.Find("Menu").transform.localPosition = new Vector3(-130, 21.5f, 0);
        }
        if (GameObject.Find("Next") != null)
        {
            RectTransform rect = GameObject.Find("Next").GetComponent<RectTransform>();
            //子物体被设置了layout,不会改变大小
            
            var width = MenuButton.GetComponent<RectTransform>().rect.width;
            var height = MenuButton.GetComponent<RectTransform>().rect.height;

            rect.sizeDelta = new Vector2(width, height);
            //手动设置位置
            
            GameObject.Find("Next").transform.localPosition = new Vector3(130, 62.5f, 0);

        }
        if (GameObject.Find("Retry") != null)
        {
            RectTransform rect = GameObject.Find("Retry").GetComponent<RectTransform>();
            //子物体被设置了layout,不会改变大小
            //手动设置大小
            var width = MenuButton.GetComponent<RectTransform>().rect.width;
            var height = MenuButton.GetComponent<RectTransform>().rect.height;

            rect.sizeDelta = new Vector2(width, height);
            //手动设置位置
            GameObject.Find("Retry").transform.localPosition = new Vector3(130, 62.5f, 0);
        }
    }

    void DebugCurrentGOTransform()
    {
        // Logs the name, world and local position, parent and first child of every Button in the
        // scene.
        Button[] btns= FindObjectsOfType<Button>();
        for (int i = 0; i < btns.Length; i++)
        {
            Debug.Log("物体名称：" + btns[i].name + " pos:" + btns[i].transform.position + "localPos:" + btns[i].transform.localPosition);
            //判断父物体
            Debug.Log("哈哈哈:" + btns[i].name + "  parent:" +btns[i].transform.parent.name + "  children:" + btns[i].transform.GetChild(0).name);
        }
    }

    /// <summary>
    /// Four spellings of leaderboard object names are checked. Because GameObject.Find skips
    /// inactive objects, an object disabled here is not found again on later calls.
    /// </summary>
    void HideBtn()
    {
     if(GameObject.Find("LeaderBoard")!=null)
     {
         GameObject.Find("LeaderBoard").SetActive(false);
     }

     if (GameObject.Find("LeaderboardUIController") != null)
     {
         GameObject.Find("LeaderboardUIController").SetActive(false);
     }

     if (GameObject.Find("LeaderBoardManager") != null)
     {
         GameObject.Find("LeaderBoardManager").SetActive(false);
     }

     if (GameObject.Find("Leaderboard") != null)
     {
         GameObject.Find("Leaderboard").SetActive(false);

     }
    }

    /// <summary>
    /// Unity calls this on activation, before Start. The MouseLook and enemy handler must be found
    /// before SetValues, because SetValues reads mission time, shots fired and enemy count from
    /// them.
    /// </summary>
    void OnEnable()
    {
        ControlScript=FindObjectOfType<MouseLook>() ;
        enemyhandler = FindObjectOfType<Sniper3DEnemyHandler>();
        Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;

        // Records that the promo weapon offer was used for play, so later menu navigation can
        // react to it.
        if (Constants.shouldShowPromoWeapon && !Constants.hasPlayedWithPromo)
        {
            Constants.hasPlayedWithPromo = true;
        }

        Methods.resumeGame();

        //Finished Level Accumulator
        PreferenceManager.setHuntsNumber(PreferenceManager.getHuntsNumber() + 1);
        // Gameplay HUD and scene items are hidden while the results screen shows.
        HudItems.SetActive(false);
        GameItems.SetActive(false);
        Constants.BeginPressed = false;
        SetValues();

        // On game over, both branches set waitTime to 0, and the bite flag is cleared so it does
        // not carry into the next mission.
        if (Constants.isGameOver)
        {
            if (Constants.isDeadByBite)
            {
                Constants.isDeadByBite = false;
                waitTime = 0;
            }
            else
            {
                waitTime = 0;
            }
            Invoke("ShowLevelWinFail", waitTime);
        }

    }

    void ShowLevelWinFail() 
    {
    }
    /// <summary>
    /// Shared by the Menu, Retry and Next handlers. It asks TGBTapdaqHandler for an ad and also
    /// calls the activity's full-screen video.
    /// </summary>
    private void ShowAdd()
    {
        Debug.Log("Mopub show request to admanager");
        SingeltonBase<TGBTapdaqHandler>.Instance.ShowAd();
        ShowFullScreenVideo1();
    }
    /// <summary>
    /// Same Android activity bridge, calling showBanner1.
    /// </summary>
    public void ShowBanner1()
    {

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        jo.Call("showBanner1", 3);

    }

    /// <summary>
    /// Clears the per-mission counters, then sets one entry flag for the menu. isComingFromTutorial
    /// is set while the tutorial preference is still false; otherwise isComingFromGameplay is set
    /// if a suggestion screen or promo play is pending.
    /// </summary>
    public void OnMainMenu()
    {
        Constants.isComingFromLevels = true;
        ShowAdd();
        Constants.reset();
        Constants.Total_Dragons = 0;
        Constants.KIll_count_dragons = 0;
        Constants.WingShots = 0;
        Constants.HeadShots = 0;

        if (!PreferenceManager.getGameTutorialShowin())
        {
            Constants.isComingFromTutorial = true;
        }
        else if (Constants.shoulShowSuggestionScreen || Constants.hasPlayedWithPromo)
        {
            Constants.isComingFromGameplay = true;
        }

        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Menu", ":Play");
        SwitchScreenScript.Target = "Menu";
        // A scene load requested this way completes after the current frame, so LoadMenuItems on
        // the next line still runs.
        Application.LoadLevel("LoadingScene");
        SingeltonBase<MainMenuManager>.Instance.LoadMenuItems();
    }

    /// <summary>
    /// Same behaviour as OnRetry.
    /// </summary>
    public void RestartMission()
    {
        OnRetry();
    }

    /// <summary>
    /// Resets the same counters as the other exits. ":Retry" is appended to EventFlowString only
    /// while the string does not already contain "Retry", so repeated retries log it once. Without
    /// enough energy, the player is sent through OnNext instead.
    /// </summary>
    public void OnRetry()
    {
        ShowAdd();
        Constants.reset();
        Constants.Total_Dragons = 0;
        Constants.KIll_count_dragons = 0;
        Constants.WingShots = 0;
        Constants.HeadShots = 0;

        if (!Constants.EventFlowString.Contains("Retry"))
        {
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString, ":Retry", "FreeDialogue");
        }

        if (EnergyManager.HasEnoughEnergyToPlay())
        {
            // A retry first asks the server to start the mission. Energy is spent only after
            // Success. A NotEnoughEnergy reply falls through to OnNext. Any other reply leaves the
            // results screen up, so the player may press Retry again.
            ServerCallHandler.SyncMissionStart(this, EnergyManager.EnergyValue, HealthManager.HealthValue, 3f, 1, Constants.Selected_Level, (ServerConstants.ResponceStatusCodes code, string msg) =>
            {
                switch (code)
                {
                    case ServerConstants.ResponceStatusCodes.Success:
                        EnergyManager.UseEnergy();
                        Constants.Bullet_Fired = 0;
                        // Reloads the scene that is loaded now, going through the loading scene.
                        SwitchScreenScript.Target = Application.loadedLevelName;
                        Application.LoadLevel("LoadingScene");
                        break;

                    case ServerConstants.ResponceStatusCodes.NotEnoughEnergy:
                        OnNext();
                        break;

                    default:
                        break;
                }
            });
        }
        else
        {
            OnNext();
        }
    }

    private void OnMoreGames()
    {
    }

    /// <summary>
    /// Besides the counter reset, it sets isComingFromTutorial or isComingFromGameplay from the
    /// tutorial preference. Selected levels up to 2 target the scene named after the current number
    /// and then advance it. For example, level 2 targets "Level2" and Selected_Level becomes 3.
    /// Higher levels go to the menu.
    /// </summary>
    public void OnNext()
    {
        Constants.isComingFromLevels = true;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Victory:Next");

        ShowAdd();
        Constants.reset();
        Constants.Total_Dragons = 0;
        Constants.KIll_count_dragons = 0;
        Constants.WingShots = 0;
        Constants.HeadShots = 0;

        if (!PreferenceManager.getGameTutorialShowin())
        {
            Constants.isComingFromTutorial = true;
        }
        else
        {
            Constants.isComingFromGameplay = true;
        }

        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":Next", "TutorialComplete"/*finish tutorial*/);
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Next", ":Play");
      
        if (Constants.Selected_Level <= 2)
        {
            SwitchScreenScript.Target = "Level" + Constants.Selected_Level;
            Constants.Selected_Level++;
        }
        else
        {
            SwitchScreenScript.Target = "Menu";
        }
        Application.LoadLevel("LoadingScene");
        SingeltonBase<MainMenuManager>.Instance.LoadMenuItems();
    }

    /// <summary>
    /// Copies one level's data into the static Constants used by the mission UI. CashCost becomes
    /// CashReward and MinimumXP becomes Level_XP, and the level is always marked as needing the
    /// sniper.
    /// </summary>
    void setMissionDetails(Sniper3DLevelData data)
    {
        Constants.MissionTitle = data.Title;
        Constants.Objective = data.Objective;
        Constants.Target = data.Target;
        Constants.Intel = data.Intel;
        Constants.WinMessage = data.WinCaseMessage;
        Constants.FailMessage = data.FailCaseMessage;
        Constants.CashReward = data.CashCost;
        Constants.Level_Message = data.Message1;
        Constants.Level_XP = data.MinimumXP;
        Constants.CurrentLevelRequiresSniper = true;
    }

    /// <summary>
    /// Works out the bonuses, sets the tutorial and progress flags, fills the win or fail texts,
    /// and starts the stat animation and the server report. It needs ControlScript and
    /// enemyhandler, which OnEnable sets first.
    /// </summary>
    void SetValues()
    {
        int cash = Constants.getLevelCash();
        int gold = Constants.HeadShots;

        int killPoints;

        float totalTime = ControlScript.getMissionCompleteTime();

        float totalShots = ControlScript.getTotalBulletsFired();

        // The bonus is inversely proportional to mission time and clamped to 10..100. For example,
        // 25 s gives round(40) = 40, 5 s gives 200 and is clamped to 100, and 200 s gives 5 and is
        // raised to 10. A time of 0 gives infinity in float arithmetic, which clamps to 100.
        timeBonusValue = Mathf.Clamp(Mathf.Round(1000 / totalTime), 10, 100);

        // Enemies per shot, scaled by 10 and rounded. For example, 5 enemies with 10 shots gives
        // round(5.0) = 5, and 5 enemies with 4 shots gives round(12.5) = 12.
        AccuracyValue = Mathf.Round((enemyhandler.totalEnemies / totalShots) * 10);


        if (Application.loadedLevelName.Contains(TrainingLevel))
        {
            killPoints = 1;
        }
        else
        {
            killPoints = 0;
        }

        int xp = Constants.getLevelKP();
        if (xp == 0)
        {
            IsMissionAFailure = true;
        }

        // A level counts as a tutorial mission only while its matching tutorial flag is still
        // unset. This must be worked out before the flags are set below, or it would always be
        // false.
        bool isTutorialMission = false;
        if((Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
            || (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
            || (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3()))
        {
            isTutorialMission = true;
        }
        else if (Constants.Selected_Level >= 4) //game play tutorial
        {
            isTutorialMission = false;
        }

        // The first completion of level 1 marks the movement and menu tutorials as done, gives no
        // XP, and logs tutorial completion.
        if (Constants.Selected_Level == 1 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayMovementTutorial())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayMovementTutorial(true);
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);
            xp = 0;
            Constants.EventTutorialString += ":TutorialComplete";//first Mission 1
            Constants.LogGAEvent(Constants.EventTutorialString);
            Constants.EventTutorialFinish = "TutorialComplete";
            Constants.LogGAEvent(Constants.EventTutorialFinish);
        }

        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial2(true);
        }

        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial3(true);
        }

        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
        }

        
        // A level finished before earns no XP again. On a first win the latest level is saved from
        // LevelInfoManager.
        if ( PreferenceManager.GetHasFinishedLevel(Constants.Selected_Level))
        {
            xp = 0;
        }
        else
        {
            if (!Constants.isGameOver)
            {
                PreferenceManager.setLatestLevel(LevelInfoManager.Instance.SelectedSniperLevel);
            }

        }
      
        Debug.Log("Cash : " + cash);
        Debug.Log("Gold : " + gold);
        Debug.Log("KillPoints : " + killPoints);

        if (Constants.isGameOver)
        {
            // On failure only the fail-context objects are shown.
            foreach (Transform child in WinContextComponents)
            {
                child.gameObject.SetActive(false);
            }
            foreach (Transform childs in FailContextComponents)
            {
                childs.gameObject.SetActive(true);
            }

            // A negative Selected_Level skips the analytics events.
            if (Constants.Selected_Level < 0)
            {
                // survival mode
            }
            else
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Failure");
                SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "CartoonEnv", "Fail", "Mission" + Constants.Selected_Level, 0);
            }

            Constants.shoulShowSuggestionScreen = true;

            LoseTitle.SetActive(true);
            WinTitle.SetActive(false);

            reward = cash;
            
            // Level XP is 0.5 percent of the level cash, truncated toward zero. For example, 1000
            // cash gives 5, and 150 gives 0.
            Constants.Level_XP = (int) (reward * 0.005f);
        }
        else
        {
            if (Constants.Selected_Level < 0)
            {
                // survival mode
            }
            else
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Success");
                SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "CartoonEnv", "Success", "Mission" + Constants.Selected_Level, 0);
            }

            LoseTitle.SetActive(false);
            WinTitle.SetActive(true);

            // The Menu button is hidden after a tutorial mission win. SetPos still reads its size
            // for the Next and Retry buttons.
            MenuButton.SetActive(true);

            if (isTutorialMission)
            {
                MenuButton.SetActive(false);
            }
            else
            {
                MenuButton.SetActive(true);
            }

            foreach (Transform child in WinContextComponents)
            {
                child.gameObject.SetActive(true);
            }
            foreach (Transform childs in FailContextComponents)
            {
                childs.gameObject.SetActive(false);
            }
            Constants.shoulShowSuggestionScreen = false;

            // On a win, only Missions and Endless levels move the selected level on.
            if (LevelInfoManager.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions || LevelInfoManager.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
            {
                LevelInfoManager.Instance.IncrementSelectedLevel();
            }

            if (LevelInfoManager.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
            {
                LevelInfoManager.Instance.PrevBossMissionStatus = 1;
            }
            else if (LevelInfoManager.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
            {
                LevelInfoManager.Instance.PrevEndlessMissionStatus = 1;

                Sniper3DTutorialPreferenceManager.SetHasBeenThroughEndlessTutorial(true);
            }
        }

        int totalReward = 0;

        if (Constants.isGameOver)
        {
            // A failure shows zeros and sends 0 XP.
            CashReward.text = "0";
            
            HeadShots.text = "0";
            TotalReward.text = "0";
            TotalRewardGems.text = "0";
            xp = 0;

            cash = 0;
            CashReward.text = cash.ToString();
        }
        else
        {
            CashReward.text = cash.ToString();
            TimeBonusText.text = timeBonusValue.ToString();
            AccuracyText.text = AccuracyValue.ToString();
            
            HeadShots.text = Constants.HeadShots.ToString();



            cash += (Constants.HeadShots * 10); 

            // The cash sent to the server and added to the leaderboard is the time bonus plus
            // accuracy. For example, 40 + 5 = 45. Headshots are sent separately as gold.
            totalReward = System.Convert.ToInt32(Mathf.Round(timeBonusValue + AccuracyValue));

            TotalReward.text = totalReward.ToString();
            
            TotalRewardGems.text = gold.ToString();
        }

        StartCoroutine(AnimateStats());
        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":LoadingStart", "TutorialComplete");
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Result", ":Play");
        // The leaderboard score accumulates: a stored 300 plus a reward of 45 gives 345. That
        // total is both submitted and saved back.
        int leaderboardScore = PreferenceManager.getLeaderBoardScore() + totalReward;
        LeaderBoardManager.Instance.OnAddScoreToLeaderBorad(leaderboardScore);
        // The coroutine yields before the server call, so the call is not made during this frame.
        StartCoroutine(ServerCallMissionComplete(totalReward, gold, killPoints, xp, !Constants.isGameOver));
        
        PreferenceManager.setLeaderBoardScore(leaderboardScore);

        // Submits the stored lifetime XP, kill shots and hunt totals to the play services
        // leaderboards.
        PlayServicesManager.SubmitScoreXP(PreferenceManager.getXP());
        PlayServicesManager.SubmitScoreKILLS(PreferenceManager.getKillShots());
        PlayServicesManager.SubmitScoreHUNTS(PreferenceManager.getHuntsNumber());
    }

    /// <summary>
    /// Hides every stat, waits 2 s, then reveals one stat every 0.25 s and counts each up from 0
    /// over 0.2 s. Cash appears at 2 s, time at 2.25 s, accuracy at 2.5 s, headshots at 2.75 s and
    /// the totals at 3.25 s. The texts are parsed with Convert.ToInt32, so SetValues must leave
    /// whole numbers in them.
    /// </summary>
    IEnumerator AnimateStats()
    {
        CashReward.gameObject.SetActive(false);
        TimeBonusText.gameObject.SetActive(false);
        AccuracyText.gameObject.SetActive(false);
        HeadShots.gameObject.SetActive(false);
        TotalReward.gameObject.SetActive(false);
        TotalRewardGems.gameObject.SetActive(false);

        yield return new WaitForSeconds(2);

        CashReward.gameObject.SetActive(true);
        Constants.AnimateText(this, CashReward, 0, Convert.ToInt32(CashReward.text), 0.2f);

        yield return new WaitForSeconds(0.25f);
       
        TimeBonusText.gameObject.SetActive(true);

        Constants.AnimateText(this, TimeBonusText, 0, Convert.ToInt32(TimeBonusText.text), 0.2f);

        yield return new WaitForSeconds(0.25f);


        AccuracyText.gameObject.SetActive(true);


        Constants.AnimateText(this, AccuracyText, 0, Convert.ToInt32(AccuracyText.text), 0.2f);

        yield return new WaitForSeconds(0.25f);
        HeadShots.gameObject.SetActive(true);

        Constants.AnimateText(this, HeadShots, 0, Convert.ToInt32(HeadShots.text), 0.2f);

        yield return new WaitForSeconds(0.25f);
        yield return new WaitForSeconds(0.25f);

        int total = Convert.ToInt32(TotalReward.text);

        // The totals restart at 0 so the coin tweens below can build them up.
        TotalReward.text = "0";
        TotalRewardGems.text = "0";
        TotalReward.gameObject.SetActive(true);
        TotalRewardGems.gameObject.SetActive(true);

        // The total is built up in chained tween callbacks. After the time-bonus tween it counts 0
        // to the time bonus, and after the accuracy tween it counts on to their sum. For example,
        // 0 to 40, then 40 to 45, which matches totalReward from SetValues.
        TimeBonusCash.MoveToPostion(0, true, 1.0f, () =>
        {
            Constants.AnimateText(this, TotalReward, 0, Convert.ToInt32(TimeBonusText.text), 0.2f);
            AccuracyCash.MoveToPostion(0, true, 1.0f, () =>
            {
                Constants.AnimateText(this, TotalReward, Convert.ToInt32(TimeBonusText.text), Convert.ToInt32(TimeBonusText.text) + Convert.ToInt32(AccuracyText.text), 0.2f);

                // The headshot tween and gem count run only when there is at least one headshot.
                if (HeadShots.text != "0")
                {
                    HeadShotCash.MoveToPostion(0, true, 0.3f, () =>
                    {
                        Constants.AnimateText(this, TotalRewardGems, 0, Convert.ToInt32(HeadShots.text), 0.2f);
                    });
                }
            });
        });
    }

    /// <summary>
    /// Reports the mission result to the server. A failure waits as set by waitTime, and a win
    /// waits one frame. Any reply other than Success starts this coroutine again with the same
    /// values, repeating the initial wait each time.
    /// </summary>
    IEnumerator ServerCallMissionComplete(int cashToGive, int goldToGive, int killPointsToGive, int xpToGive, bool won)
    {
        if (Constants.isGameOver)
        {
            yield return new WaitForSeconds(1.0f);
            yield return new WaitForSeconds(waitTime - 1.0f);
        }
        else
        {
            yield return null;
        }
        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":CallSent", "TutorialComplete");
        ServerCallHandler.SyncMissionComplete(this, EnergyManager.EnergyValue, HealthManager.HealthValue, 3f, killPointsToGive, xpToGive, goldToGive, cashToGive, 1, Constants.Selected_Level, delegate(ServerConstants.ResponceStatusCodes code, string msg)
        {
            if (ServerConstants.ResponceStatusCodes.Success == code)
            {
                Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":CallReceiveSuccess", "TutorialComplete");
                if (won)
                {
                    // Only a confirmed win marks the level as finished, which makes SetValues give
                    // no XP on later replays.
                    PreferenceManager.SetHasFinishedLevel(Constants.Selected_Level, true);
                } else if (Constants.discountedWeaponInfo != null && !Constants.getIsGunUnLocked((int)Constants.discountedWeaponInfo.id) && Constants.CachedServerData_GangBO.experiencePoints >= 11 && PreferenceManager.getIsPromoShown() && !PreferenceManager.getIsPromoShownTwice())
                {
                    // A lost mission can trigger the promo weapon offer once more. This needs a
                    // discounted weapon that is still locked, at least 11 experience points, and a
                    // promo that was shown once but not twice. The offer is then marked as shown
                    // twice so it will not come again.
                    Constants.shouldShowPromoWeapon = true;
                    PreferenceManager.resetIsPromoShown();
                    PreferenceManager.setIsPromoShownTwice();

                    if (retryOnlyDialouge != null)
                    {
                        Constants.EventFlowString += ":FreeDialogue";
                        Constants.ReportEventFlowString();
                        retryOnlyDialouge.MoveToPostion(0);
                    }
                }

                // The results panels slide in only after the server confirms, so they stay hidden
                // while the call is being retried.
                BottomArea.MoveToPostion(0, false, 0.2f);
                MainScreen.MoveToPostion(0, false, 0.6f);

                if (Constants.isGameOver)
                {
                    bgscreenFail.SetActive(true);
                    bgscreenWin.SetActive(false);
                }
                else
                {
                    bgscreenWin.SetActive(true);
                    bgscreenFail.SetActive(false);
                }
                Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":LoadingEnd", "TutorialComplete");
            }
            else
            {
                Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":CallFail", "TutorialComplete");
                // Retries with identical arguments until the server returns Success.
                StartCoroutine(ServerCallMissionComplete(cashToGive, goldToGive, killPointsToGive, xpToGive, won));
            }
        });
    }
}
