/*
 * Holds string constants naming tutorial steps, mission states and other analytics labels. It also
 * exposes logging methods for business, progression, resource, design and error events. The class
 * derives from SingeltonBase<GAManager>, and the progression method takes the GameAnalytics
 * GAProgressionStatus type.
 */
using UnityEngine;
using GameAnalyticsSDK;
public class GAManager : SingeltonBase<GAManager> {
	public const string Env = "CartoonEnv";
	public const string cartType = "Shop";
	public const string TUTORIAL = "Tutorial";
	public const string STEP1 = "Step1";
	public const string STEP2 = "Step2";
	public const string STEP3 = "Step3";
	public const string STEP4 = "Step4";
	public const string STEP5 = "Step5";
	public const string STEP6 = "Step6";
	public const string STEP7 = "Step7";

	/// <summary>
	/// MISSION, START, Success, Fail and ENEMYKILLED are plain strings, so changing one changes the
	/// value everywhere the constant is used.
	/// </summary>
	public const string MISSION = "Mission";
	public const string START = "Start";
	public const string Success = "Success";
	public const string Fail = "Fail";
	public const string ENEMYKILLED = "EnemyKilled";
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	 public void LogBusinessEvent(int amount, string itemType, string itemId, string receipt, string signature)
	{
		
	}

	public void LogProgressionEvent(GAProgressionStatus status, string world, string point, string phase, int prize)
	{
	}

	public void LogResourceEvent(bool isSink, string currencyType, float amount, string eventName, string itemId)
	{
	}

	public void LogDesignEvent(string eventName)
	{
	}

	public void LogErrorEvent(string error)
	{
	}
}
