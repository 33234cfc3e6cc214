/*
 * Runs the energy refill popup, and Start gives MainMenuManager this panel's
 * AnimateTweenUsingPositionArray as Energy. A refill press first calls the Android activity's
 * full-screen video. Then, if energy is below full and cash is at least 50, it spends 50, fills
 * energy, refreshes the top bar and plays a sound. Every branch calls OnCancel, and too little
 * cash also calls the activity's Debug method.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetMoreEnergyScript : MonoBehaviour {
	public AudioSource energyRefillSound;
	public Text energy_req;
	public GameObject EnergyFilledText, EnergyNotFilledText;
	public bool canRefill;

	void Start () {
		SingeltonBase <MainMenuManager> .Instance.Energy = GetComponent <AnimateTweenUsingPositionArray>();
	}
    
	void Update () {

	}

	public void OnCancel () {
		SingeltonBase <MainMenuManager>
			.Instance
			.OnBackButtonPressed();
	}

	public void SetEnergyText () {
		// Only one of the two messages is active at a time, chosen by whether EnergyManager
		// reports full energy.
		if (EnergyManager.IsEnergyFull() == true){
			EnergyNotFilledText.SetActive(false);
			EnergyFilledText.SetActive(true);
		}
		else{
			EnergyNotFilledText.SetActive(true);
			EnergyFilledText.SetActive(false);
		}
	}

	public void OnEnergyRefillPressed () {
        ShowFullScreenVideo2();
		if (energy_req) {
			energy_req.text = EnergyManager.TimeTillNextEnergy.ToString();
		}

		if (EnergyManager.EnergyPercentage < 1)
		{          
			// With 60 cash the player drops to 10 and canRefill becomes true; with 40 nothing is
			// deducted and canRefill is false.
			if( ServerPreference.GetCash() >=  50){
				ServerPreference.AddCash(-50);
				Constants.setPlayerCash(ServerPreference.GetCash());
				canRefill = true;
			}
			else
			{
				
				canRefill = false;
			}
			switch (canRefill)
			{
				case false:
					OnCancel();
				    DebugNotEnough();
					break;
					
				case true:
					EnergyManager.FillEnergy();
					TopBarScript.Instance.SetEnergyInTopBar(EnergyManager.EnergyPercentage);
                   
					if (energyRefillSound)
					{
						energyRefillSound.Play();
					}
                    OnCancel();
					break;
					
			}
			


		}
		else
		{
			
			OnCancel();
		}
		 
	}

	public void ShowFullScreenVideo2()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject myActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		myActivity.Call("showFullScreenVideo2", 8);
	}
 

    void DebugNotEnough()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject myActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        myActivity.Call("Debug");
    }

}
