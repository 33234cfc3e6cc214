using UnityEngine;

/// <summary>
/// The menu tutorial's pointers.
/// </summary>
public class Sniper3DMenuTutorialManager : MonoBehaviour
{
    public GameObject WeaponSwipePointer;

    public void ForceWeaponSwipe()
    {
        WeaponSwipePointer.SetActive(true);
    }
}
