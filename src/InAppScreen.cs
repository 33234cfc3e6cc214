using UnityEngine;

/// <summary>
/// The in-app purchase screen: the gold packs or the cash packs.
/// </summary>
public class InAppScreen : MonoBehaviour
{
    public GameObject GoldPacks, CashPacks;

    void onGetCoins()
    {
        GoldPacks.SetActive(true);
        CashPacks.SetActive(false);
    }

    void onGetCash()
    {
        GoldPacks.SetActive(false);
        CashPacks.SetActive(true);
    }
}
