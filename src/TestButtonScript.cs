using UnityEngine;


public class TestButtonScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnAddXP()
    {
        PreferenceManager.setLatestLevel(PreferenceManager.getLatestLevel() + 1);

    }



    public void OnSubtractXP()
    {
        PreferenceManager.setLatestLevel(PreferenceManager.getLatestLevel() - 1);
    }



    public void OnAddGold()
    {
        ServerPreference.AddGold(10);

        // Throws if the scene has no active TopBarScript, after the gold is already added.
        GameObject.FindObjectOfType<TopBarScript>().UpdatePlayerCoinsInTopBar();
    }

    public void OnAddCash()
    {
        ServerPreference.AddCash(10);

        // Cash is refreshed through MainMenuManager, which must be active in the scene.
        GameObject.FindObjectOfType<MainMenuManager>().reloadCash();
    }

    public void OnSubtractGold()
    {
        ServerPreference.AddGold(-1000000);
        GameObject.FindObjectOfType<TopBarScript>().UpdatePlayerCoinsInTopBar();
    }

    public void OnSubtractCash()
    {
        ServerPreference.AddCash(-10);
        GameObject.FindObjectOfType<MainMenuManager>().reloadCash();
    }


}
