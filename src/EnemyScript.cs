using UnityEngine;

/// <summary>
/// An enemy of the level.
/// </summary>
public class EnemyScript : MonoBehaviour
{
    public bool IsStatic;

    /// <summary>
    /// Puts the enemy in its static state and shows it.
    /// </summary>
    public void StartStaticBehaviour()
    {
        IsStatic = true;
        Debug.Log(name + " holds its static post");
    }
}
