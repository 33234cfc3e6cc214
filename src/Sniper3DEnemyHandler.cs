using UnityEngine;

/// <summary>
/// Counts the level's enemies.
/// </summary>
public class Sniper3DEnemyHandler : MonoBehaviour
{
    public int totalEnemies;

    void Awake()
    {
        totalEnemies = FindObjectsOfType<EnemyScript>().Length;
    }
}
