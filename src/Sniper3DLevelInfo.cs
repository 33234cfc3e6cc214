using System;

/// <summary>
/// An episode: its name, the mission that unlocks it and its levels.
/// </summary>
[Serializable]
public class Sniper3DLevelInfo
{
    public string EpisodeName;
    public int LevelToUnlockEpisode;
    public Sniper3DLevelData[] _LevelData;
}
