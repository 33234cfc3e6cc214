using UnityEngine;

/// <summary>
/// The missions the player has unlocked and selected, saved, and the kind of level selected.
/// </summary>
public class LevelInfoManager : SingeltonBase<LevelInfoManager>
{
    public enum LevelType { Missions, Boss, Endless, SpecialOffer }

    public LevelType SelectedLevelType = LevelType.Missions;

    /// <summary>
    /// The unlocked mission that unlocks the first boss; each further boss needs five more.
    /// </summary>
    public int UnlockBossAt = 10;
    public int UnlockEndlessAt = 15;

    public int SelectedSniperLevel { get { return Get("SelectedSniperLevel", 1); } set { Set("SelectedSniperLevel", value); } }
    public int UnlockedSniperLevel { get { return Get("UnlockedSniperLevel", 1); } set { Set("UnlockedSniperLevel", value); } }
    public int SelectedBossLevel { get { return Get("SelectedBossLevel", 1); } set { Set("SelectedBossLevel", value); } }
    public int UnlockedBossLevel { get { return Get("UnlockedBossLevel", 1); } set { Set("UnlockedBossLevel", value); } }
    public int NumOfBossesUnlocked { get { return Get("NumOfBossesUnlocked", 0); } set { Set("NumOfBossesUnlocked", value); } }
    public int UnlockBossFirstTime { get { return Get("UnlockBossFirstTime", 0); } set { Set("UnlockBossFirstTime", value); } }
    public int UnlockEndlessFirstTime { get { return Get("UnlockEndlessFirstTime", 0); } set { Set("UnlockEndlessFirstTime", value); } }
    public int SetPreferenceForOldPlayers { get { return Get("SetPreferenceForOldPlayers", 0); } set { Set("SetPreferenceForOldPlayers", value); } }
    public int BossLevelsCompleted { get { return Get("BossLevelsCompleted", 0); } set { Set("BossLevelsCompleted", value); } }
    public int PrevEndlessMissionStatus { get { return Get("PrevEndlessMissionStatus", 0); } set { Set("PrevEndlessMissionStatus", value); } }

    /// <summary>
    /// A boss win (status 1) counts in BossLevelsCompleted.
    /// </summary>
    public int PrevBossMissionStatus
    {
        get { return Get("PrevBossMissionStatus", 0); }
        set
        {
            Set("PrevBossMissionStatus", value);
            if (value == 1)
            {
                BossLevelsCompleted++;
            }
        }
    }

    /// <summary>
    /// Selects the next mission, unlocking it when it is past the highest.
    /// </summary>
    public void IncrementSelectedLevel()
    {
        SelectedSniperLevel++;
        if (SelectedSniperLevel > UnlockedSniperLevel)
        {
            UnlockedSniperLevel = SelectedSniperLevel;
        }
    }

    static int Get(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    static void Set(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
}
