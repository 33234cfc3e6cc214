using UnityEngine;

/// <summary>
/// Opens and closes the menu's panels, which their scripts register here.
/// </summary>
public class MainMenuManager : SingeltonBase<MainMenuManager>
{
    public AnimateTweenUsingPositionArray Energy;
    public AnimateTweenUsingPositionArray LevelUp;
    public AnimateTweenUsingPositionArray LevelModes;
    public NewStoreScript StoreMenu;
    public bool isIAPView;

    void Start()
    {
        LoadMenuItems();
    }

    /// <summary>
    /// Shows the level-up panel once it has registered and a level-up waits.
    /// </summary>
    void Update()
    {
        if (LevelUp && Constants.ShouldShowLevelUp)
        {
            LevelUp.GetComponent<LevelUpScript>().GetLevelUpPanel();
        }
    }

    public void OnLevelUpScreen()
    {
        LevelUp.MoveToPostion(0);
    }

    public void OnStoreButtonPressed()
    {
        StoreMenu.OnMachineGun();
    }

    /// <summary>
    /// Moves out the IAP view while it is open, else every open panel.
    /// </summary>
    public void OnBackButtonPressed()
    {
        if (isIAPView)
        {
            isIAPView = false;
            StoreMenu.IAPScreen.MoveToPostion(1);
            return;
        }
        AnimateTweenUsingPositionArray[] panels = { Energy, LevelUp, StoreMenu ? StoreMenu.CategoryScreenUpgrdaesection : null };
        foreach (AnimateTweenUsingPositionArray panel in panels)
        {
            if (panel && panel.CurrentPosition == 0)
            {
                panel.MoveToPostion(1);
            }
        }
    }

    /// <summary>
    /// Copies the balances into Constants and shows them on a live top bar.
    /// </summary>
    public void LoadMenuItems()
    {
        Constants.setPlayerCash(ServerPreference.GetCash());
        Constants.setPlayerCoins(ServerPreference.GetGold());
        if (TopBarScript.Instance != null)
        {
            TopBarScript.Instance.UpdatePlayerCoinsInTopBar();
            TopBarScript.Instance.UpdateLevelUpInTopBar();
        }
    }

    public void reloadCash()
    {
        LoadMenuItems();
    }
}
