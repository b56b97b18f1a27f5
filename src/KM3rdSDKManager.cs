/*
 * Sends game events (level start, finish and fail, user level, purchases, gold use and bonuses,
 * named events) to the Umeng analytics library. Other code reaches it through the Instance
 * property, which finds the scene object lazily. Start initialises analytics with the app key and
 * channel from KMGlobalVar, and OnDestroy calls GAEnd. Most reporting methods return early when
 * KMGlobalVar.isMobile is false. GALevelEvent, GASendALiveMessage and both bonus methods report
 * without that check.
 */
using UnityEngine;
using Umeng;
using com.syderex.StarGame;

public class KM3rdSDKManager : MonoBehaviour {
	public enum ESocialPlatform {
		Facebook,
		Twitter
	}

	/// <summary>
	/// Cached scene instance, filled on the first read of Instance.
	/// </summary>
	private static KM3rdSDKManager instance;

	private string curOrderID = string.Empty;

	public static KM3rdSDKManager Instance {
		get {
			// Unity's overloaded == treats a destroyed component as null, so a destroyed instance
			// triggers a fresh FindObjectOfType search.
			if(instance == null){
				instance = (KM3rdSDKManager) FindObjectOfType(typeof(KM3rdSDKManager));
			}
			
			// The error is only logged and the null reference is still returned, so callers must
			// cope with null.
			if(!instance){
				Debug.LogError("KM3rdSDKManager could not find himself!");
			}
			return instance;
		}
	}

	// Use this for initialization
	void Start () {
		GAStart();
	}

	void OnDestroy() {
		GAEnd();
	}
	// -------------------------- Core -----------------------------
	#region GENERAL_METHODS
    public void GAStart()
	{
 		if (!KMGlobalVar.isMobile) {
			return;
		}

		Debug.Log("Game Analysis Start....");
		Analytics.StartWithAppKeyAndChannelId(KMGlobalVar.UMengID, KMGlobalVar.channelID);
	}

	public void GAEnd()
	{
 		if (!KMGlobalVar.isMobile) {
			return;
		}
	}

	public void GALevelStart(string level_id)
	{
		if (!KMGlobalVar.isMobile) {
			return;
		}

		GA.StartLevel(level_id);
		Debug.LogWarning("*********  GAStart: " + level_id);
	}

	public void GALevelCompleted(string level_id)
	{
		if (!KMGlobalVar.isMobile) {
			return;
		}

 		GA.FinishLevel(level_id);
	}

	public void GALevelFailed(string level_id)
	{
		if (!KMGlobalVar.isMobile) {
			return;
		}
		GA.FailLevel(level_id);
	}

	public void GASetUserLevel(int level_num)
	{
		if (!KMGlobalVar.isMobile) {
			return;
		}

		GA.SetUserLevel(level_num);
	}


 	public void GAUseHintOneAtLevel(int level_num)
	{
		if (!KMGlobalVar.isMobile) {
			return;
		}
	}

 	public void GAUseHintClearAtLevel(int level_num)
	{
		if (!KMGlobalVar.isMobile) {
			return;
		}
	}

 	public void GAChargeRequest(string iap_name, double currencyAmount, double virtualCurrencyAmount)
	{
		if (!KMGlobalVar.isMobile) {
			return;
		}
 		// The cast truncates, so device id "abc" at 12.7 seconds after level load gives
 		// "Order_abc_12". The id is kept and logged but not passed to GA.Pay.
 		curOrderID = "Order_" + SystemInfo.deviceUniqueIdentifier + "_" + (int)Time.timeSinceLevelLoad;
 		Debug.Log("Order ID: " + curOrderID);
		// Records the real money amount, source AppStore, the item name, a quantity of 1 and the
		// virtual currency granted.
		GA.Pay(currencyAmount, GA.PaySource.AppStore, iap_name, 1, virtualCurrencyAmount);
	}

 	public void GAChargeSuccess()
	{
		if (!KMGlobalVar.isMobile) {
			return;
		}
 	}

 	public void GALevelEvent(string event_name, string level_str)
	{
		// Joins both parts with an underscore, so "Retry" and "5" report the event "Retry_5".
		Analytics.Event(event_name + "_" + level_str);
	}


	public void GABuyGold(int amount,float price)
	{
		if (!KMGlobalVar.isMobile) {
			return;
		}

		GA.Buy("Gold",amount,price);
	}

	public void GABuyCoins(int gold_count)
	{
		if (!KMGlobalVar.isMobile) {
			return;
		}

		// gold_count is passed both as the amount used and as its price.
		GA.Use("Gold",gold_count, gold_count);
	}


	public void GAExchangeGodJades(int gold_count)
	{
		if (!KMGlobalVar.isMobile) {
			return;
		}

		// The gold spent is recorded first, then a fixed five GodJade bought at that gold count.
		GA.Use("Gold", gold_count, gold_count);
		GA.Buy("GodJade", 5, gold_count);
	}

	public void GAShareToSocial()
	{
		if (!KMGlobalVar.isMobile) {
			return;
		}
		
		Analytics.Event("ShareToSocial");
	}

	public void GASendALiveMessage()
	{
		Analytics.Event("SendALiveMessage");
	}

	public void GABonousGold(int amount)
	{
		GA.Bonus(amount, GA.BonusSource.Source2);
	}

	public void GABonousGodJade(int amount)
	{
		GA.Bonus("GodJade", amount, 1, GA.BonusSource.Source2);
	}
	#endregion
	// -------------------------- Core -----------------------------

	// ------------------------------------------- Verification -----------------------------------------
	public void ValidateIAP(string productId, decimal price, string currency, string receipt = null, string signature = null)
	{
	}

}
