/*
 * Stores one flag per tutorial in PlayerPrefs under "HasBeenThrough" plus the tutorial's name, as
 * 1 for done and 0 otherwise. The private Get and Set do the work, and each public method only
 * fixes the name. PreferenceManager reads the movement flag to decide whether the game tutorial
 * counts as shown.
 */
using UnityEngine;

/// <summary>
/// Which tutorials the player has been through, saved.
/// </summary>
public static class Sniper3DTutorialPreferenceManager
{
    static bool Get(string tutorial)
    {
        // Any value other than 1, including an unset key, reads as not done.
        return PlayerPrefs.GetInt("HasBeenThrough" + tutorial) == 1;
    }

    static void Set(string tutorial, bool done)
    {
        PlayerPrefs.SetInt("HasBeenThrough" + tutorial, done ? 1 : 0);
    }

    /// <summary>
    /// A getter and its setter share a key only if the name strings match exactly.
    /// </summary>
    public static bool GetHasBeenThroughGamePlayTutorial() { return Get("GamePlayTutorial"); }
    public static void SetHasBeenThroughGamePlayTutorial(bool done) { Set("GamePlayTutorial", done); }
    public static bool GetHasBeenThroughGamePlayTutorial2() { return Get("GamePlayTutorial2"); }
    public static void SetHasBeenThroughGamePlayTutorial2(bool done) { Set("GamePlayTutorial2", done); }
    public static bool GetHasBeenThroughGamePlayTutorial3() { return Get("GamePlayTutorial3"); }
    public static void SetHasBeenThroughGamePlayTutorial3(bool done) { Set("GamePlayTutorial3", done); }
    public static bool GetHasBeenThroughGamePlayMovementTutorial() { return Get("GamePlayMovementTutorial"); }
    public static void SetHasBeenThroughGamePlayMovementTutorial(bool done) { Set("GamePlayMovementTutorial", done); }
    public static void SetHasBeenThroughMenuTutorial(bool done) { Set("MenuTutorial", done); }
    public static bool GetHasBeenThroughEndlessTutorial() { return Get("EndlessTutorial"); }
    public static void SetHasBeenThroughEndlessTutorial(bool done) { Set("EndlessTutorial", done); }
    public static bool GetHasBeenThroughStoreTutorial() { return Get("StoreTutorial"); }
    public static bool GetHasBeenThroughStoreTutorialBuyGun() { return Get("StoreTutorialBuyGun"); }
    public static void SetHasBeenThroughStoreTutorialBuyGun(bool done) { Set("StoreTutorialBuyGun", done); }
}
