using UnityEngine;

/// <summary>
/// The player's health, which the server calls carry.
/// </summary>
public static class HealthManager
{
    public static int HealthValue
    {
        get { return PlayerPrefs.GetInt("Health", 100); }
    }
}
