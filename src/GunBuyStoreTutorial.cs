/*
 * Keeps at most one of six tutorial pointers visible. Each public step method hands its pointer to
 * Show, which activates that one and deactivates the other five. Passing null, as DisableAll does,
 * hides all six, so the order in which the steps are called decides which single pointer is shown.
 */
using UnityEngine;

/// <summary>
/// The store's gun-buy tutorial: each step shows its own pointer and hides the rest.
/// </summary>
public class GunBuyStoreTutorial : MonoBehaviour
{
    public GameObject WelcomeDialogue, GunSelection, GunBuy, GunBuyConfirmation, GunEquip, Play;

    void Show(GameObject step)
    {
        foreach (GameObject pointer in new[] { WelcomeDialogue, GunSelection, GunBuy, GunBuyConfirmation, GunEquip, Play })
        {
            pointer.SetActive(pointer == step);
        }
    }

    public void enforceWelcomeDialogue() { Show(WelcomeDialogue); }
    public void DisableAll() { Show(null); }
    public void EnforceGunSelection() { Show(GunSelection); }
    public void EnforceGunBuy() { Show(GunBuy); }
    public void EnforceGunBuyConfirmation() { Show(GunBuyConfirmation); }
    public void EnforceGunEquip() { Show(GunEquip); }
    public void enforcePlay() { Show(Play); }
}
