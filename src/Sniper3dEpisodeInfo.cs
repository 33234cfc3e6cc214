using UnityEngine;

/// <summary>
/// The episodes of a kind of level, as the scene holds them.
/// </summary>
public class Sniper3dEpisodeInfo : MonoBehaviour
{
    public Sniper3DLevelInfo[] _EpisodeData;
}
