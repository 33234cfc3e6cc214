using System;
using UnityEngine;

/// <summary>
/// The player's energy: a mission costs some, and one unit comes back every interval, up to the
/// maximum. The amount and the time of the last unit's return are saved.
/// </summary>
public static class EnergyManager
{
    public const int MaxEnergy = 5;
    public const int EnergyPerMission = 1;
    public static readonly TimeSpan RegenerationInterval = TimeSpan.FromMinutes(10);

    /// <summary>
    /// The saved amount plus the units that came back since the saved time.
    /// </summary>
    public static int EnergyValue
    {
        get
        {
            int energy = PlayerPrefs.GetInt("Energy", MaxEnergy);
            if (energy >= MaxEnergy)
            {
                return energy;
            }
            DateTime since = LastRegeneration;
            int units = (int) ((DateTime.Now - since).Ticks / RegenerationInterval.Ticks);
            if (units > 0)
            {
                energy = Math.Min(MaxEnergy, energy + units);
                PlayerPrefs.SetInt("Energy", energy);
                LastRegeneration = since + TimeSpan.FromTicks(RegenerationInterval.Ticks * units);
            }
            return energy;
        }
    }

    static DateTime LastRegeneration
    {
        get { return new DateTime(long.Parse(PlayerPrefs.GetString("EnergyTime", DateTime.Now.Ticks.ToString()))); }
        set { PlayerPrefs.SetString("EnergyTime", value.Ticks.ToString()); }
    }

    public static float EnergyPercentage
    {
        get { return EnergyValue / (float) MaxEnergy; }
    }

    /// <summary>
    /// Zero at full energy.
    /// </summary>
    public static TimeSpan TimeTillNextEnergy
    {
        get { return IsEnergyFull() ? TimeSpan.Zero : LastRegeneration + RegenerationInterval - DateTime.Now; }
    }

    public static bool IsEnergyFull()
    {
        return EnergyValue >= MaxEnergy;
    }

    public static void FillEnergy()
    {
        PlayerPrefs.SetInt("Energy", MaxEnergy);
    }

    public static bool HasEnoughEnergyToPlay()
    {
        return EnergyValue >= EnergyPerMission;
    }

    /// <summary>
    /// Leaving full energy starts the count to the next unit.
    /// </summary>
    public static void UseEnergy()
    {
        if (IsEnergyFull())
        {
            LastRegeneration = DateTime.Now;
        }
        PlayerPrefs.SetInt("Energy", EnergyValue - EnergyPerMission);
    }
}
