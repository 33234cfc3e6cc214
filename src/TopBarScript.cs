/*
 * Shows gold, cash, XP level and energy on the menu's top bar, reading the saved values each time
 * it is asked. Awake publishes the instance, which MainMenuManager checks for null before
 * refreshing, and then fills every field once.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu's top bar: gold, cash, XP level and the energy bar.
/// </summary>
public class TopBarScript : MonoBehaviour
{
    public static TopBarScript Instance;

    public Text GoldText;
    public Text CashText;
    public Text LevelText;
    public Image EnergyBar;

    void Awake()
    {
        Instance = this;
        UpdatePlayerCoinsInTopBar();
        UpdateLevelUpInTopBar();
        SetEnergyInTopBar(EnergyManager.EnergyPercentage);
    }

    public void UpdatePlayerCoinsInTopBar()
    {
        GoldText.text = ServerPreference.GetGold().ToString();
        CashText.text = ServerPreference.GetCash().ToString();
    }

    public void UpdateLevelUpInTopBar()
    {
        LevelText.text = PreferenceManager.getXP_LEVEL().ToString();
    }

    public void SetEnergyInTopBar(float percentage)
    {
        EnergyBar.fillAmount = percentage;
    }
}
