using UnityEngine;

/// <summary>
/// The mission screen tutorial's pointers.
/// </summary>
public class MissionsScreenTutorialManager : MonoBehaviour
{
    public GameObject PlayButtonPointer;

    public void EnforcePlayButton()
    {
        PlayButtonPointer.SetActive(true);
    }
}
