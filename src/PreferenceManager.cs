/*
 * Reads and writes the player's progress in PlayerPrefs: the level reached, XP, hunts, scores,
 * finished levels, promo flags, the selected gun and each gun's stat upgrades. Each value sits
 * under a fixed key, with the gun or level number appended where the value belongs to one item.
 * setXP is the only setter with a side effect: it compares the XP level before and after the write
 * and raises Constants.ShouldShowLevelUp, which MainMenuManager's Update polls to open the
 * level-up panel.
 */
using System;
using UnityEngine;

/// <summary>
/// The player's saved progress.
/// </summary>
public static class PreferenceManager
{
    /// <summary>
    /// XP a level: the XP level is 1 + XP / XPPerLevel.
    /// </summary>
    public const int XPPerLevel = 100;

    public static int getLatestLevel()
    {
        // Before any level is saved, this gives 1.
        return PlayerPrefs.GetInt("LatestLevel", 1);
    }

    public static void setLatestLevel(int level)
    {
        PlayerPrefs.SetInt("LatestLevel", level);
    }

    public static int getXP()
    {
        // Unset XP reads as 0, so a new player is at XP level 1.
        return PlayerPrefs.GetInt("XP");
    }

    /// <summary>
    /// A rise of the XP level asks the menu for the level-up screen.
    /// </summary>
    public static void setXP(int xp)
    {
        // The level is read before the write so that the comparison sees the old value.
        int previousLevel = getXP_LEVEL();
        PlayerPrefs.SetInt("XP", xp);
        // Only a rise raises the flag, and nothing here lowers it again. For example, going from
        // 190 to 210 XP moves the level from 2 to 3 and sets the flag, while going from 210 down
        // to 150 does not.
        if (getXP_LEVEL() > previousLevel)
        {
            Constants.ShouldShowLevelUp = true;
        }
    }

    public static int getXP_LEVEL()
    {
        // Integer division: 0 to 99 XP is level 1 and 100 to 199 is level 2, so 250 XP gives 1 + 2
        // = 3.
        return 1 + getXP() / XPPerLevel;
    }

    public static int getHuntsNumber()
    {
        return PlayerPrefs.GetInt("HuntsNumber");
    }

    public static void setHuntsNumber(int hunts)
    {
        PlayerPrefs.SetInt("HuntsNumber", hunts);
    }

    public static int getKillShots()
    {
        return PlayerPrefs.GetInt("KillShots");
    }

    public static int getLeaderBoardScore()
    {
        return PlayerPrefs.GetInt("LeaderBoardScore");
    }

    public static void setLeaderBoardScore(int score)
    {
        PlayerPrefs.SetInt("LeaderBoardScore", score);
    }

    public static bool GetHasFinishedLevel(int level)
    {
        // A level that was never saved reads 0, so it counts as not finished.
        return PlayerPrefs.GetInt("FinishedLevel" + level) == 1;
    }

    public static void SetHasFinishedLevel(int level, bool finished)
    {
        // Stored as 1 or 0, because PlayerPrefs has no bool.
        PlayerPrefs.SetInt("FinishedLevel" + level, finished ? 1 : 0);
    }

    /// <summary>
    /// The game tutorial is the first mission, done once its movement tutorial is through.
    /// </summary>
    public static bool getGameTutorialShowin()
    {
        return Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayMovementTutorial();
    }

    public static bool getIsPromoShown()
    {
        return PlayerPrefs.GetInt("IsPromoShown") == 1;
    }

    public static void resetIsPromoShown()
    {
        PlayerPrefs.SetInt("IsPromoShown", 0);
    }

    public static bool getIsPromoShownTwice()
    {
        return PlayerPrefs.GetInt("IsPromoShownTwice") == 1;
    }

    public static void setIsPromoShownTwice()
    {
        PlayerPrefs.SetInt("IsPromoShownTwice", 1);
    }

    /// <summary>
    /// When the promo ends; DateTime.MinValue while no promo has run.
    /// </summary>
    public static DateTime getPromoTimer()
    {
        // The time is kept as DateTime ticks in a string. The default "0" gives DateTime.MinValue,
        // and a stored value that is not a number makes long.Parse throw.
        return new DateTime(long.Parse(PlayerPrefs.GetString("PromoTimer", "0")));
    }

    public static int getSelectedGun()
    {
        return PlayerPrefs.GetInt("SelectedGun");
    }

    public static void setSelectedGun(int gun)
    {
        PlayerPrefs.SetInt("SelectedGun", gun);
    }

    public static void setGunUpgrading(int gun, int upgrading)
    {
        PlayerPrefs.SetInt("GunUpgrading" + gun, upgrading);
    }

    // An upgrade adds the step to the stat and one to its level.
    static void upgrade(string stat, int gun, float step)
    {
        // Keys join the stat name and the gun number, e.g. Damage3 and DamageLevel3. The stat
        // starts at 0 when unset, so it holds the sum of the steps added, not the gun's base stat.
        PlayerPrefs.SetFloat(stat + gun, PlayerPrefs.GetFloat(stat + gun) + step);
        PlayerPrefs.SetInt(stat + "Level" + gun, PlayerPrefs.GetInt(stat + "Level" + gun) + 1);
    }

    public static void upgradeAirGunDamage(int gun, int step)
    {
        // The int step is widened to float, so damage and capacity also sit under float keys.
        upgrade("Damage", gun, step);
    }

    public static void upgradeAirGunStability(int gun, float step)
    {
        upgrade("Stability", gun, step);
    }

    public static void upgradeAirGunZoom(int gun, float step)
    {
        upgrade("Zoom", gun, step);
    }

    public static void upgradeAirGunCapacity(int gun, int step)
    {
        upgrade("Capacity", gun, step);
    }

    /// <summary>
    /// Level keys count the upgrades made; an unset key reads as 0.
    /// </summary>
    public static int getAirGunDamageLevel(int gun)
    {
        return PlayerPrefs.GetInt("DamageLevel" + gun);
    }

    public static int getAirGunStabilityLevel(int gun)
    {
        return PlayerPrefs.GetInt("StabilityLevel" + gun);
    }

    public static int getAirGunZoomLevel(int gun)
    {
        return PlayerPrefs.GetInt("ZoomLevel" + gun);
    }

    public static int getAirGunCapacityLevel(int gun)
    {
        return PlayerPrefs.GetInt("CapacityLevel" + gun);
    }
}
