using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Constants
{
    public enum Android_Scene { MENU, LOADING, GAMEPLAY, LEVELFAILCOMPLETE }

    public static Android_Scene Current_Scene = Android_Scene.MENU;

    // The mission being played and its outcome.
    public static int Selected_Level = 1;
    public static bool BeginPressed, missionEnded, isGameOver, isDeadByBite;
    public static int HeadShots, WingShots, Total_Dragons, KIll_count_dragons, Bullet_Fired;
    public static bool IsLevelSelected, CurrentLevelRequiresSniper;
    public static string MissionTitle, Objective, Target, Intel, WinMessage, FailMessage, Level_Message;
    public static int CashReward, Level_XP;

    // Where the player comes from and what the menu shows next.
    public static bool isComingFromLevels, isComingFromTutorial, isComingFromGameplay;
    public static bool shoulShowSuggestionScreen, shouldShowPromoWeapon, hasPlayedWithPromo, ShouldShowLevelUp;
    public static bool StoreFromMenu, CashSelected;

    /// <summary>
    /// Null until a promo weapon exists.
    /// </summary>
    public static DiscountedWeaponInfo discountedWeaponInfo;
    public static GangBO CachedServerData_GangBO = new GangBO();

    // Analytics event strings, built up as the player goes.
    public static string EventFlowString = "", EventFlowString2 = "", EventTutorialString = "", EventTutorialFinish = "";

    // The copy of the ServerPreference balances that the screens show.
    static int playerCash, playerCoins;

    /// <summary>
    /// Puts the mission state back to its start.
    /// </summary>
    public static void reset()
    {
        BeginPressed = false;
        missionEnded = false;
        isGameOver = false;
        isDeadByBite = false;
    }

    public static int getLevelCash()
    {
        return CashReward;
    }

    public static int getLevelKP()
    {
        return Level_XP;
    }

    public static int getPlayerCash()
    {
        return playerCash;
    }

    public static void setPlayerCash(int cash)
    {
        playerCash = cash;
    }

    public static int getPlayerCoins()
    {
        return playerCoins;
    }

    public static void setPlayerCoins(int coins)
    {
        playerCoins = coins;
    }

    /// <summary>
    /// Every gun starts locked; the store's tutorial has the first one bought.
    /// </summary>
    public static bool getIsGunUnLocked(int gun)
    {
        return PlayerPrefs.GetInt("GunUnlocked" + gun) == 1;
    }

    public static void setIsGunUnLocked(int gun, bool unlocked)
    {
        PlayerPrefs.SetInt("GunUnlocked" + gun, unlocked ? 1 : 0);
    }

    /// <summary>
    /// Counts the text up from one number to another over the given seconds, on the host's frames.
    /// </summary>
    public static void AnimateText(MonoBehaviour host, Text text, int from, int to, float seconds)
    {
        host.StartCoroutine(CountText(text, from, to, seconds));
    }

    static IEnumerator CountText(Text text, int from, int to, float seconds)
    {
        for (float t = 0; t < seconds; t += Time.deltaTime)
        {
            text.text = ((int) (from + (to - from) * t / seconds)).ToString();
            yield return null;
        }
        text.text = to.ToString();
    }

    /// <summary>
    /// Breaks the text at spaces into lines of at most maxLineLength characters; a longer word
    /// keeps a line of its own.
    /// </summary>
    public static string ResolveTextSize(string text, int maxLineLength)
    {
        StringBuilder result = new StringBuilder();
        int lineLength = 0;
        foreach (string word in text.Split(' '))
        {
            if (lineLength > 0 && lineLength + 1 + word.Length > maxLineLength)
            {
                result.Append('\n');
                lineLength = 0;
            }
            else if (lineLength > 0)
            {
                result.Append(' ');
                lineLength++;
            }
            result.Append(word);
            lineLength += word.Length;
        }
        return result.ToString();
    }

    public static void LogGAEvent(string eventName)
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent(eventName);
    }

    public static void ReportEventFlowString()
    {
        LogGAEvent(EventFlowString);
    }

    /// <summary>
    /// Appends and logs only when the string holds the marker.
    /// </summary>
    public static void AppendIfContainsAndLog(ref string eventString, string append, string marker)
    {
        if (eventString.Contains(marker))
        {
            eventString += append;
            LogGAEvent(eventString);
        }
    }
}
