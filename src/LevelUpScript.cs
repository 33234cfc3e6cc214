/*
 * Shows the level-up reward panel. Start waits half a second, then caches MainMenuManager and
 * registers this panel's tween as its LevelUp entry, so _menu stays null until then.
 * GetLevelUpPanel consumes the Constants.ShouldShowLevelUp flag and shows the screen for the
 * stored XP level. That screen plays an interstitial ad, opens the panel and grants 100 cash.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

using UnityEngine.UI;

public class LevelUpScript : MonoBehaviour
{
    public AudioSource levelUpSound;
    
    private MainMenuManager _menu;
    public  Text _LevelNo;
    public  Text levelUpReward;
  
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);
        _menu = SingeltonBase<MainMenuManager>.Instance;
        _menu.LevelUp =  GetComponent <AnimateTweenUsingPositionArray>();   
    }
    
    public void GetLevelUpPanel(){
       
        if(Constants.ShouldShowLevelUp == true)
        {
            // Clearing the flag before showing means further calls do nothing until it is set
            // again.
            Constants.ShouldShowLevelUp = false;
            ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
        }
    }

    void Update()
    {

    }
    
   

	public void ShowInterstitialAd1()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject myActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		myActivity.Call("showInterstitialAd1", 2);
	}

    public void ShowLevelUpScreen(int level)
    {
        
        ShowInterstitialAd1();
        _menu.OnLevelUpScreen();
        _LevelNo.text = level.ToString();
        // The shown reward and the credited amount are separate literals, so both must change
        // together.
        levelUpReward.text = "100" ;
        ServerPreference.AddCash(100);
        Constants.setPlayerCash( ServerPreference.GetCash());
        if(TopBarScript.Instance != null)
        {
            TopBarScript.Instance.UpdateLevelUpInTopBar();
            TopBarScript.Instance.UpdatePlayerCoinsInTopBar();
        }
        Methods.playSound(levelUpSound);
    }
    
    public void OnProceed()
    {
        _menu.OnBackButtonPressed();
    }
}
