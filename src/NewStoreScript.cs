/*
 * Runs the gun store screen. It shows one gun's stats, model and price, and toggles its buy,
 * equip, equipped or level-needed state. It charges gold or cash through ServerPreference and
 * steps a store tutorial along. The entry points OnMachineGun, ToGunShop and onSniperButton turn a
 * one-based gun id into the shared zero-based gunMoveCounter. They then refresh stats and status
 * and tween GunsModel, and ChangeGun swaps in the matching model when the tween completes.
 * OnBuyGun, BuyWeapon, updateAfterBuying and OnSelectGun all act on whatever gunMoveCounter holds
 * at that moment, so a gun must be shown before it is bought or equipped.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
public class NewStoreScript : MonoBehaviour {

	/// <summary>
	/// Zero-based gun indexes, the same scale as gunMoveCounter; the stored selected gun is this
	/// value plus one. The numbering is not grouped by type: Sniper5 follows Special4 at 12, Auto9
	/// is 24, and Sniper9 to Sniper12 run 25 to 28.
	/// </summary>
	public static class GunIDForGunMoveCounter{
		public const int Sniper1 = 0;
		public const int Sniper2 = 1;
		public const int Sniper3 = 2;
		public const int Sniper4 = 3;

		public const int Auto1 = 4;
		public const int Auto2 = 5;
		public const int Auto3 = 6;
		public const int Auto4 = 7;

		public const int Special1 = 8;
		public const int Special2 = 9;
		public const int Special3 = 10;
		public const int Special4 = 11;


		public const int Sniper5 = 12;
		public const int Sniper6 = 13;
		public const int Sniper7 = 14;
		public const int Sniper8 = 15;

		public const int Auto5 = 16;
		public const int Auto6 = 17;
		public const int Auto7 = 18;
		public const int Auto8 = 19;

		public const int Special5 = 20;
		public const int Special6 = 21;
		public const int Special7 = 22;
		public const int Special8 = 23;


		public const int Auto9 = 24;

		public const int Sniper9 = 25;
		public const int Sniper10 = 26;
		public const int Sniper11 = 27;
		public const int Sniper12 = 28;
	}
	
	/// <summary>
	/// updateCashCoin parses these texts with Convert.ToInt32 as the animation's start value, so
	/// they must always hold a plain integer.
	/// </summary>
	public Text txtPlayerCash;
	public Text txtPlayerCoins;

	public GameObject LevelNeededGO;
	
	public AnimateTweenUsingPositionArray MachineBottomBar;
	public AnimateTweenUsingPositionArray CategoryScreenUpgrdaesection;
	
	public AnimateTweenUsingPositionArray GunsModel;
	public AnimateTweenUsingPositionArray ButtonsCategorySection;
	public AnimateTweenUsingPositionArray LevelScreen;
	public AnimateTweenUsingPositionArray LevelScreen2;
	public AnimateTweenUsingPositionArray squadScreen;
	public AnimateTweenUsingPositionArray TrainingLevelScreen;
	public AnimateTweenUsingPositionArray LevelModes;
	
	public GameObject[] Guns;
	public Text[] GunNames;
	
	/// <summary>
	/// Zero-based index shared by Guns, GunDataList and the unlock flags; set by onSniperButton and
	/// ChangeGun(int), and read by every buy and equip method.
	/// </summary>
	public int gunMoveCounter = 0;
	MainMenuManager MenuScript;

	public GameObject ButtonBuyGun;
	public GameObject ButtonquipGun;
	public GameObject EquippedTag;
	
	public Image DamageBar;
	public Image StabilityBar;
	public Image ZoomBar;
	public Image ClipSizeBar;
	
	public Text GunPrice;
	
	/// <summary>
	/// Set in Awake and cleared by the first UpdateGunsStats call, so only that first call
	/// activates a model directly; later models appear through the ChangeGun tween callback.
	/// </summary>
	bool isFromAwake= false;

	/// <summary>
	/// Static, so subscribers stay attached across store instances and scene loads until they
	/// unsubscribe.
	/// </summary>
	public static event Action OnStorePlayPressed;
	public static event Action OnGunUpgraded;
	public static event Action OnShieldUpgraded;

	public AnimateTweenUsingPositionArray IAPScreen;

	int RequiredCoins;
	int RquiredCash;
	
	/// <summary>
	/// Fills each GunNames entry from GunDataList at the same index, so GunDataList needs at least
	/// as many entries as GunNames. The buy tutorial is scheduled three seconds out only when
	/// returning from gameplay at latest level 3 with that tutorial unfinished.
	/// </summary>
	void Awake(){
		MenuScript = SingeltonBase<MainMenuManager>.Instance;
		//Instantiate BackKeyController And MainMenu Manager Script
		MenuScript.StoreMenu = this;
		isFromAwake = true;
	
		for( int i = 0; i < GunNames.Length; i++ ) {
			GunNames[i].text = Constants.ResolveTextSize( SingeltonBase<LoadGunData>.Instance.GunDataList[i].name, 30);
		}

		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun() && Constants.isComingFromGameplay && PreferenceManager.getLatestLevel() == 3){
			// Invoke finds the method by its string name, so renaming enforceGunBuyTutorial
			// silently stops the call.
			Invoke("enforceGunBuyTutorial",3);
		}
	}

	public void enforceGunBuyTutorial(){
		GameObject.FindObjectOfType<GunBuyStoreTutorial>().enforceWelcomeDialogue();
	}
	
	/// <summary>
	/// Static, so it stays false for the rest of the process once ForceStore has run, even after
	/// the scene reloads.
	/// </summary>
	static bool isForceStoreFirstTime = true;
	
	/// <summary>
	/// At latest level 3, and only on its first call, this shuts the tutorial overlays and opens
	/// the store through the menu manager. It then schedules gun selection 1.3 seconds later if the
	/// buy tutorial is still unfinished.
	/// </summary>
	public void ForceStore()
	{
		if (PreferenceManager.getLatestLevel() == 3 && isForceStoreFirstTime){
			GunBuyStoreTutorial gunBuyStoreTutorial = GameObject.FindObjectOfType<GunBuyStoreTutorial>();
			gunBuyStoreTutorial.DisableAll();

			GameObject.FindObjectOfType<MainMenuManager>().OnStoreButtonPressed();
			isForceStoreFirstTime = false;

			if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()){
				Invoke("enforcegunselection",1.3f);
			}
		}
	}

	void enforcegunselection(){
		GunBuyStoreTutorial gunBuyStoreTutorial = GameObject.FindObjectOfType<GunBuyStoreTutorial>();
		gunBuyStoreTutorial.EnforceGunSelection();
	}

	/// <summary>
	/// -1 means no discount; any other value replaces the list price of a gold gun in OnBuyGun and
	/// BuyWeapon. Cash guns ignore it.
	/// </summary>
	[HideInInspector]public int DiscountedPrice = -1;

	int _LatestLevel = 0;
	
	/// <summary>
	/// The latest level is read once here, so CheckGunStatus compares unlock levels against the
	/// value at Start.
	/// </summary>
	void Start(){
		GetChildrenName();
		_LatestLevel = PreferenceManager.getLatestLevel ();

		Sniper3DLevelManager[] allGameplayInit = GameObject.FindObjectsOfType<Sniper3DLevelManager>();
		Sniper3DLevelManager levelManager=null;
		foreach (Sniper3DLevelManager initObject in allGameplayInit)
		{
			levelManager = initObject;
			break;
		}
	}

	/// <summary>
	/// Walks the buy button and all its descendants and rewrites any Text that reads exactly "Buy:"
	/// to "Get:"; other texts are only logged.
	/// </summary>
	void GetChildrenName () {
		Transform[] comp = ButtonBuyGun.GetComponentsInChildren<Transform>();
		for (int i = 0; i < comp.Length; i++) {
			if(comp[i].GetComponent<Text>()){
				Debug.Log("Buy gameobject name: "+comp[i].name);
				Debug.Log("children's text: "+comp[i].GetComponent<Text>().text);
				if(comp[i].GetComponent<Text>().text=="Buy:"){
					comp[i].GetComponent<Text>().text="Get:";	
				}
			}
		}
	}

	[TooltipAttribute("assign If text fields used for showing the properties of guns")]
	public Text StabilityText;
	[TooltipAttribute("assign If text fields used for showing the properties of guns")]
	public Text ZoomText;
	[TooltipAttribute("assign If text fields used for showing the properties of guns")]
	public Text DamageText;
	[TooltipAttribute("assign If text fields used for showing the properties of guns")]
	public Text ClipSize;

	public AudioSource gunBuySound;
	public Transform PlayButton;

	/// <summary>
	/// The four text fields are optional and are written only when all of them are assigned; the
	/// four bars are always written.
	/// </summary>
	void UpdateGunsStats(int index)
	{
		if (StabilityText && ZoomText && DamageText && ClipSize) {
			StabilityText.text = SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunStability.ToString() + "%";
			ZoomText.text = SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunZoom.ToString();
			DamageText.text = SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunDamage.ToString();
			ClipSize.text = SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunClipSize.ToString();
		}
		// The float casts keep integer division from truncating. For example, damage 45 with a max
		// of 90 fills the bar to 0.5.
		StabilityBar.fillAmount = SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunStability / SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunStability;
		ZoomBar.fillAmount = SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunZoom / SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunZoom;
		DamageBar.fillAmount = (float) SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunDamage / (float) SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunDamage;
		ClipSizeBar.fillAmount = (float) SingeltonBase<LoadGunData>.Instance.GunDataList[index].GunClipSize / (float) SingeltonBase<LoadGunData>.Instance.GunDataList[index].maxGunClipSize;

		// On the first call after Awake, the model is switched here with no tween.
		if (isFromAwake) {
			for( int i = 0; i < Guns.Length; i++ ) {
				if(index == i) {
					Guns[i].gameObject.SetActive(true);
				} else {
					Guns[i].gameObject.SetActive(false);
				}
			}
			isFromAwake = false;
		}
	}


	public Transform SniperGunSection;

	/// <summary>
	/// Snaps the sniper section back to x = 0 and logs the analytics flow. During the unfinished
	/// buy tutorial it shows gun id 2 (index 1); otherwise id 1 (index 0). onSniperButton then
	/// redoes the CheckGunStatus(1) result with the shown gun.
	/// </summary>
	public void OnMachineGun()
	{
		SniperGunSection.localPosition = new Vector3( 0f, SniperGunSection.localPosition.y, SniperGunSection.localPosition.z);

		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorial()){
			Sniper3DMenuTutorialManager menuTutorialManager = GameObject.FindObjectOfType<Sniper3DMenuTutorialManager>();
			if(menuTutorialManager){
				menuTutorialManager.ForceWeaponSwipe();
			}
		}

		// Appends on every visit, so the flow string grows with repeated store openings.
		Constants.EventFlowString2 += ":Gunshop";
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventFlowString2);
		
		CheckGunStatus(1);
		Debug.Log("MachineGun");
		gunMoveCounter = 0;
		CategoryScreenUpgrdaesection.MoveToPostion(0, false, 0.7f);	

		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()){
			onSniperButton(2);
		}
		else{
			onSniperButton(1);	
		}
	}

	int UpdateId;

	public void ToGunShop(){
		OnMachineGun();
	}
	
	/// <summary>
	/// id is one-based; the level screens slide to position 1 while the bottom bar and category
	/// panels slide to 0 before the gun is shown.
	/// </summary>
	public void OnMachineGun(int id)
	{
		CheckGunStatus(1);
		LevelScreen.MoveToPostion(1, false, 0.5f);
		LevelScreen2.MoveToPostion(1, false, 0.5f);
		MachineBottomBar.MoveToPostion(0, false, 0.5f);
		
		gunMoveCounter = 0;
		ButtonsCategorySection.MoveToPostion(0, false, 0.65f);
		CategoryScreenUpgrdaesection.MoveToPostion(0, false, 0.7f);
		
		onSniperButton(id-1);
	}
	
	/// <summary>
	/// One tenth of the selected gun's damage range, in integer division: max 90 and min 45 give 45
	/// / 10 = 4. The stored selected gun is one-based, hence the minus one.
	/// </summary>
	int StepCountDamage()
	{
		int CurGun = PreferenceManager.getSelectedGun()-1;
		Debug.Log("DamageCalculated="+(STATCONSTANTS.GunMaxDamage[CurGun]-STATCONSTANTS.GunMinDamage[CurGun])/10);
		return (STATCONSTANTS.GunMaxDamage[CurGun]-STATCONSTANTS.GunMinDamage[CurGun])/10;
	}
	
	
	/// <summary>
	/// Float division, so a range of 15 gives a step of 1.5 with no truncation.
	/// </summary>
	float StepCountStability()
	{
		int CurGun = PreferenceManager.getSelectedGun()-1;
		Debug.Log("StaabilityCalculated="+(STATCONSTANTS.GunMaxStability[CurGun]-STATCONSTANTS.GunMinStability[CurGun])/10f);
		return (STATCONSTANTS.GunMaxStability[CurGun]-STATCONSTANTS.GunMinStability[CurGun])/10f;
	}
	
	
	float StepCountZoom()
	{
		int CurGun = PreferenceManager.getSelectedGun()-1;
		Debug.Log("ZoomCalculated="+(STATCONSTANTS.GunMaxZoom[CurGun]-STATCONSTANTS.GunMinZoom[CurGun])/10f);
		return (STATCONSTANTS.GunMaxZoom[CurGun]-STATCONSTANTS.GunMinZoom[CurGun])/10f;
	}
	
	/// <summary>
	/// Integer step like damage: a capacity range of 25 gives 2.
	/// </summary>
	int StepCountClipSize()
	{
		int CurGun = PreferenceManager.getSelectedGun()-1;
		
		return (STATCONSTANTS.GunMaxCapacity[CurGun]-STATCONSTANTS.GunMinCapacity[CurGun])/10;
		
	}

	/// <summary>
	/// Picks the stat waittimer upgrades: 1 damage, 2 stability, 3 zoom, 4 capacity; any other
	/// value upgrades nothing and leaves the upgrading flag set.
	/// </summary>
	int DelayedUpdateId;
	int DelayedGunId;

	/// <summary>
	/// Polls once per frame until the timer reaches zero or below. It then reads DelayedUpdateId
	/// and DelayedGunId, so the values present when the wait ends are the ones applied, and each
	/// step amount comes from the currently selected gun.
	/// </summary>
	IEnumerator waittimer(GenericTimer tim)
	{
		while (tim.RemainingSeconds>0)
		{ 
			yield return null;
		}
		switch (DelayedUpdateId)
		{
			case 1:
				PreferenceManager.upgradeAirGunDamage(DelayedGunId,StepCountDamage());
				
				PreferenceManager.setGunUpgrading(DelayedGunId,0);
				break;
			case 2:
				PreferenceManager.upgradeAirGunStability(DelayedGunId,StepCountStability());
				
				PreferenceManager.setGunUpgrading(DelayedGunId,0);
				break;
			case 3:
				PreferenceManager.upgradeAirGunZoom(DelayedGunId,StepCountZoom());
				
				PreferenceManager.setGunUpgrading(DelayedGunId,0);
				break;
			case 4:
				PreferenceManager.upgradeAirGunCapacity(DelayedGunId,StepCountClipSize());
				
				PreferenceManager.setGunUpgrading(DelayedGunId,0);
				break;
			
		}
	}
	
	/// <summary>
	/// True only when all four upgrade levels equal exactly 9.
	/// </summary>
	bool checkUpgradeAchievements (int index)
	{
		//Damage =9 Stability=9 Zoom=9 ClipSize=9
		if(PreferenceManager.getAirGunCapacityLevel(index) == 9 && PreferenceManager.getAirGunDamageLevel(index) == 9 && PreferenceManager.getAirGunZoomLevel(index) == 9 && PreferenceManager.getAirGunStabilityLevel(index) == 9 )
		{
			return true;	
		}
		return false;
	}
	
	/// <summary>
	/// Activates only the model at gunMoveCounter, then snaps GunsModel back to position 0 with
	/// zero duration. onSniperButton passes it as the tween's completion callback.
	/// </summary>
	void ChangeGun()
	{
		for( int i = 0; i < Guns.Length; i++ ) {
			if(gunMoveCounter == i) {
				Guns[i].gameObject.SetActive(true);
			} else {
				Guns[i].gameObject.SetActive(false);
			}
		}
		GunsModel.MoveToPostion(0, false, 0f);
	}

	/// <summary>
	/// selectedGun is one-based: 3 selects Guns[2].
	/// </summary>
	public void ChangeGun(int selectedGun)
	{
		gunMoveCounter = selectedGun - 1;
		ChangeGun();		
	}

	/// <summary>
	/// index is zero-based, but the equipped check and the unlock-level table use index + 1. For a
	/// locked gun whose table entry is 5 while the latest level is 4, the buy button hides and the
	/// TextMesh named LvlNumber shows "5".
	/// </summary>
	void CheckGunStatus(int index)
	{
		EquippedTag.gameObject.SetActive (false);
		if (Constants.getIsGunUnLocked( index)) {

			LevelNeededGO.SetActive(false);

			//Gun is unlocked yet
			ButtonquipGun.gameObject.SetActive (true);
			ButtonBuyGun.gameObject.SetActive (false);
			//Check if selected as equipped
			if ( PreferenceManager.getSelectedGun() == index+1) {
				ButtonquipGun.gameObject.SetActive (false);
				EquippedTag.gameObject.SetActive (true);
			}

		} else {
			int gunLevelMinimumToUnlock = GunsUnlockData._GunsUnlockData[index+1];
			
			// Not Unlock 
			ButtonquipGun.gameObject.SetActive (false);

			if (_LatestLevel>=gunLevelMinimumToUnlock) {
				ButtonBuyGun.gameObject.SetActive (true);
				LevelNeededGO.SetActive(false);
			} else {
				ButtonBuyGun.gameObject.SetActive (false);
				LevelNeededGO.SetActive(true);

				var tmsOfLevelNeeded = LevelNeededGO.GetComponentsInChildren<TextMesh> ();
				foreach(TextMesh tm in tmsOfLevelNeeded){
					if(tm.gameObject.name.Equals("LvlNumber")){
						tm.text = gunLevelMinimumToUnlock.ToString ();
					}
				}
			}

			// Currency 2 marks a gold gun. The button needs children named "Gold" and "Cash", and
			// this reads the gun at gunMoveCounter rather than index.
			if (SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].currency == 2)
			{
				ButtonBuyGun.transform.FindChild("Gold").gameObject.SetActive(true);
				ButtonBuyGun.transform.FindChild("Cash").gameObject.SetActive(false);
			}
			else
			{
				ButtonBuyGun.transform.FindChild("Gold").gameObject.SetActive(false);
				ButtonBuyGun.transform.FindChild("Cash").gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// id is one-based. gunMoveCounter is set before the stats, status and price calls because they
	/// all index by it. The model swap waits for the GunsModel tween to reach position 1.
	/// </summary>
	public void onSniperButton(int id)
	{
		if (id == 1 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun() && GameObject.FindObjectOfType<GunBuyStoreTutorial>()){
			GameObject.FindObjectOfType<GunBuyStoreTutorial>().EnforceGunBuy();
		}

		gunMoveCounter = id-1;

		UpdateGunsStats(gunMoveCounter);
		CheckGunStatus(gunMoveCounter);
		
		GunsModel.MoveToPostion(1, false, 0f, ChangeGun);
		GunPrice.text = SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price.ToString();
	}
	
	public void Sniper2Tutorial()
	{
		onSniperButton(2);
	}
	
	/// <summary>
	/// Hides the store and raises the static event. It loads LoadingScene only when the store was
	/// opened from the menu; otherwise it just marks the current scene as gameplay.
	/// </summary>
	private void onPlayPressed()
	{
		gameObject.SetActive(false);
		if (OnStorePlayPressed != null) {
			OnStorePlayPressed();
		}
		if (Constants.StoreFromMenu) {
			Constants.Current_Scene = Constants.Android_Scene.LOADING;
			Application.LoadLevel("LoadingScene");
		} else {
			Debug.Log("Scene name changed");
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		}
	}
	
	private void onBackPressed()
	{
		gameObject.SetActive (false);	
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		
		Application.LoadLevel("Menu");
	}
	
	/// <summary>
	/// Advances the tutorial to its play step and then stores the buy tutorial as done, which stops
	/// the tutorial branches in the other handlers.
	/// </summary>
	public void GunBuyTutorialComplete(){
		GameObject.FindObjectOfType<GunBuyStoreTutorial>().enforcePlay();
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughStoreTutorialBuyGun(true);
	}
	
	/// <summary>
	/// Tutorial confirmation runs whether or not the gun is unlocked. Equipping stores
	/// gunMoveCounter + 1 and returns to the menu; a locked gun does nothing further.
	/// </summary>
	public void OnSelectGun()
	{
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()){
			GunBuyStoreTutorial gunBuyStoreTutorial = GameObject.FindObjectOfType<GunBuyStoreTutorial>();
			if(gunBuyStoreTutorial){
				gunBuyStoreTutorial.EnforceGunBuyConfirmation();
			}
		}

		if (Constants.getIsGunUnLocked( gunMoveCounter)) {
			//Prefs All Ok!
			PreferenceManager.setSelectedGun(gunMoveCounter+1);

			MenuScript.OnBackButtonPressed();
		}
	}

	/// <summary>
	/// Builds a label such as "GoldGun500" for a gold gun priced 500. Gold is decided by
	/// STATCONSTANTS.gunPurchasePriceType, not by GunDataList currency.
	/// </summary>
	string getGunSelectGAEventString(){
		bool GunIsGoldPurchase =  STATCONSTANTS.gunPurchasePriceType[gunMoveCounter] == 2; //2 for gold
		
		
		if(GunIsGoldPurchase){
			return "GoldGun"+SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price;
		}else{
			return "CashGun"+SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price;
		}
	}
	
	/// <summary>
	/// A first affordability check against Constants balances: gold guns use DiscountedPrice when
	/// it is not -1, cash guns always use the list price.
	/// </summary>
	public void OnBuyGun()
	{
		Constants.EventFlowString += ":Buy";
		Constants.ReportEventFlowString ();
		Constants.AppendIfContainsAndLog (ref Constants.EventFlowString2,":Buy",":Play");

		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun()){
			GunBuyStoreTutorial gunBuyStoreTutorial = GameObject.FindObjectOfType<GunBuyStoreTutorial>();
			if(gunBuyStoreTutorial){
				gunBuyStoreTutorial.EnforceGunEquip();
			}
		}

		bool GunIsGoldPurchase = SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].currency == 2; //2 for gold

		bool DoIHaveEnoughMoneyToPurchase = false;
		if(GunIsGoldPurchase){

			if(DiscountedPrice==-1){
				DoIHaveEnoughMoneyToPurchase = Constants.getPlayerCoins() >= SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price;
			}else{
				//using discounted price
				DoIHaveEnoughMoneyToPurchase = Constants.getPlayerCoins() >= DiscountedPrice;
			}


		}else{
			DoIHaveEnoughMoneyToPurchase = Constants.getPlayerCash() >= SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].price;
		}

		// Seconds left on the promo timer; negative once it has passed.
		int seconds = (int)(PreferenceManager.getPromoTimer()-DateTime.Now).TotalSeconds;
		
		// Applies only when the promoted weapon's one-based id matches the shown gun and the promo
		// timer is set and still running.
		if(Constants.discountedWeaponInfo!=null){
			if (Constants.discountedWeaponInfo.id == (gunMoveCounter+1) && PreferenceManager.getPromoTimer()!=DateTime.MinValue && seconds>0){
				DoIHaveEnoughMoneyToPurchase = Constants.getPlayerCoins() >= Constants.discountedWeaponInfo.discountedbuyingAmount;
				if(DoIHaveEnoughMoneyToPurchase){
					//dont buy :o
					return;
				}
			}
		}


		// BuyWeapon checks again against ServerPreference balances before charging.
		if(DoIHaveEnoughMoneyToPurchase){
			BuyWeapon(gunMoveCounter);
		}else{
			DebugNotEnough();
		}
	}
	
	/// <summary>
	/// itemID is zero-based. A gold gun passes if the balance covers either the list price or the
	/// discount. It charges the discount when one is set: price 500, discount 300 and 350 gold
	/// leave 50 gold. The new balance is copied into Constants, and the purchase flag is stored
	/// one-based.
	/// </summary>
	public void BuyWeapon(int itemID) {
		bool GunIsGoldPurchase = SingeltonBase<LoadGunData>.Instance.GunDataList[itemID].currency == 2;
		if(GunIsGoldPurchase){
			double price = SingeltonBase<LoadGunData>.Instance.GunDataList[itemID].price;
			
			if(ServerPreference.GetGold()>=price || (DiscountedPrice!=-1 && ServerPreference.GetGold()>=DiscountedPrice)){
				
				if(DiscountedPrice==-1){
					ServerPreference.AddGold((int)-price);
				}else{
					ServerPreference.AddGold(-DiscountedPrice);
				}

				Constants.setPlayerCoins(ServerPreference.GetGold());

				ServerPreference.SetIsWeaponPurchased(itemID+1, true);
				updateAfterBuying(GunIsGoldPurchase);


			 }else{
				DebugNotEnough();
			}
		}else{
			double price = SingeltonBase<LoadGunData>.Instance.GunDataList[itemID].price;
			if(ServerPreference.GetCash()>=price){
				ServerPreference.AddCash((int)-price);
				Constants.setPlayerCash (ServerPreference.GetCash());
				
				ServerPreference.SetIsWeaponPurchased(itemID+1, true);
				updateAfterBuying(GunIsGoldPurchase);
			}else{
				DebugNotEnough();
				//No cash
			}
			
			
		}
	}
	
	/// <summary>
	/// Calls a Java method named "Debug" on the current Android activity through the
	/// AndroidJavaClass bridge, so it needs an Android player; both handles are disposed
	/// afterwards.
	/// </summary>
	void DebugNotEnough(){		
		AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		obj_Activity.Call("Debug");
		obj_Activity.Dispose();
		cls_UnityPlayer.Dispose();
	}
	
	/// <summary>
	/// Unlocks the gun at gunMoveCounter in both GunDataList and Constants, swaps buy for equip,
	/// animates the balances, plays the sound and logs ":Success".
	/// </summary>
	void updateAfterBuying(bool GunIsGoldPurchase){
		ButtonBuyGun.SetActive(false);
		ButtonquipGun.SetActive(true);
		SingeltonBase<LoadGunData>.Instance.GunDataList [gunMoveCounter].isUnlocked = true;
		Constants.setIsGunUnLocked (gunMoveCounter, true);
		
		ButtonBuyGun.SetActive(false);
		ButtonquipGun.SetActive(true);
		
		updateCashCoin();
		
		PlayGunBuySound();

		Constants.EventFlowString += ":Success";
		Constants.ReportEventFlowString ();
		Constants.AppendIfContainsAndLog (ref Constants.EventFlowString2,":Success",":Play");
	}
	
	public void PlayGunBuySound()
	{
		Methods.playSound(gunBuySound);
	}
	
	/// <summary>
	/// gold true selects coins (CashSelected false). The matching message goes to IAPScreen only
	/// after its tween to position 0 completes, and SendMessage needs a receiver method of that
	/// name on that object.
	/// </summary>
	public void ShowInAppPanel(bool gold)
	{
		MenuScript.isIAPView = true;
		
		if (gold)
		{
			Constants.CashSelected = false;
		}
		else
		{
			Constants.CashSelected = true;
		}
		
		IAPScreen.MoveToPostion (0, false, 0f, () => {
			if(gold){
				IAPScreen.SendMessage("onGetCoins");
			}
			else{
				IAPScreen.SendMessage("onGetCash");
			}
		});
	}
	
	/// <summary>
	/// Negative stored balances are clamped to zero before animating. Each counter then animates
	/// over one second from its displayed number to the stored value, and Convert.ToInt32 throws if
	/// a text is not an integer.
	/// </summary>
	public void updateCashCoin()
	{
		int PreviousCoins = Constants.getPlayerCoins () ;
		int PreviousCash = Constants.getPlayerCash () ;

		if(PreviousCoins<0){
			Constants.setPlayerCoins(0);
		}
		if(PreviousCash<0){
			Constants.setPlayerCash(0);
		}
		
		//Applying Animation
		Constants.AnimateText (this, txtPlayerCoins, Convert.ToInt32 (txtPlayerCoins.text), Constants.getPlayerCoins (), 1.0f);
		Constants.AnimateText (this, txtPlayerCash, Convert.ToInt32 (txtPlayerCash.text), Constants.getPlayerCash (), 1.0f);
	}
}
