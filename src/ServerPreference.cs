/*
 * Keeps cash, gold and per-weapon purchase flags in PlayerPrefs. The Add methods read the balance
 * and write back the sum, so a negative amount lowers it.
 */
using UnityEngine;

/// <summary>
/// The balances and purchases as the server keeps them.
/// </summary>
public static class ServerPreference
{
    public static int GetCash()
    {
        return PlayerPrefs.GetInt("Cash");
    }

    public static void AddCash(int amount)
    {
        // An unset balance counts as 0 in this read-modify-write.
        PlayerPrefs.SetInt("Cash", GetCash() + amount);
    }

    public static int GetGold()
    {
        return PlayerPrefs.GetInt("Gold");
    }

    public static void AddGold(int amount)
    {
        PlayerPrefs.SetInt("Gold", GetGold() + amount);
    }

    public static void SetIsWeaponPurchased(int weaponId, bool purchased)
    {
        PlayerPrefs.SetInt("WeaponPurchased" + weaponId, purchased ? 1 : 0);
    }
}
