using UnityEngine;

/// <summary>
/// The gameplay's level manager; the store only looks for it.
/// </summary>
public class Sniper3DLevelManager : MonoBehaviour
{
}
