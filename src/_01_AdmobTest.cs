/*
 * Shows a rewarded video ad at the end of a battle, then returns to the lobby and adds gold to the
 * saved total. Start subscribes handlers to the shared rewarded-ad instance, requests an ad and
 * clears the message text. ShowButton hides the end panel and plays the ad if one is loaded;
 * otherwise it writes a retry message. When the ad grants its reward, newgold is set to the
 * battle's current gold, and Update displays it. GoHome then adds newgold plus the battle gold to
 * PlayerGold, while Nigeru adds nothing, and both start loading the Lobby scene only once.
 */
using UnityEngine;
using System.Collections;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class _01_AdmobTest : MonoBehaviour {

	//AdMob
	private RewardBasedVideoAd rewardBasedVideoAd;

	public _03_CardJudgment CardJudgment;

	public Text CM;

	public GameObject End;
	private bool LoadStarted;
	public GameObject GOHOMEIMAGE;
	public GameObject LOOK;
	public Text LOOKtext;
	private int loading;
	public Text GOGOtext;

	/// <summary>
	/// Stays 0 until an ad grants its reward, and Update shows the bonus line only while it is
	/// nonzero.
	/// </summary>
	private int newgold;//廣告獎金

	// Use this for initialization
	public void Start () {
		newgold = 0;
		rewardBasedVideoAd = RewardBasedVideoAd.Instance;
		
		// OnDestroy removes each of these handlers, so the shared instance does not keep handlers
		// of a destroyed object.
		rewardBasedVideoAd.OnAdClosed += HandleOnAdClosed;
		rewardBasedVideoAd.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		rewardBasedVideoAd.OnAdLeavingApplication += HandleOnAdLeavingApplication;
		rewardBasedVideoAd.OnAdLoaded += HandleOnAdLoaded;
		rewardBasedVideoAd.OnAdOpening += HandleOnAdOpening;
		rewardBasedVideoAd.OnAdRewarded += HandleOnAdRewarded;
		rewardBasedVideoAd.OnAdStarted += HandleOnAdStarted;

		RequestButton();
		GoldNow();

		// TryOne only logs whether an ad has loaded 8 seconds after start. It does not request
		// again.
		Invoke ("TryOne",8f);

	}

	void OnDestroy () {
		rewardBasedVideoAd.OnAdClosed -= HandleOnAdClosed;
		rewardBasedVideoAd.OnAdFailedToLoad -= HandleOnAdFailedToLoad;
		rewardBasedVideoAd.OnAdLeavingApplication -= HandleOnAdLeavingApplication;
		rewardBasedVideoAd.OnAdLoaded -= HandleOnAdLoaded;
		rewardBasedVideoAd.OnAdOpening -= HandleOnAdOpening;
		rewardBasedVideoAd.OnAdRewarded -= HandleOnAdRewarded;
		rewardBasedVideoAd.OnAdStarted -= HandleOnAdStarted;
	}

	// Update is called once per frame
	void Update () {
		if (newgold != 0) {
			LOOKtext.text = "額外獲得 "+ newgold+ " 金幣";
		} else {
			LOOKtext.text = string.Empty;
		}
	}

	private void GoldNow()	{
		CM.text = string.Empty;
	}

	public void RequestButton(){
		LoadRewardBasedAd ();
		
	}
	
	public void ShowButton(){
		ShowRewardBasedAd ();
	}


	private void ShowRewardBasedAd()
	{	
		// If no ad is loaded, the end panel stays visible and CM asks the player to try again.
		if (rewardBasedVideoAd.IsLoaded()) {
			End.gameObject.SetActive(false);
			LOOK.gameObject.SetActive(true);
			rewardBasedVideoAd.Show();
		} else {
			CM.text = "加載失敗.請再試一次";
			print("加載失敗");
		}
	}
	
	
	private void LoadRewardBasedAd()
	{ 
		rewardBasedVideoAd.LoadAd(new AdRequest.Builder().Build(), "YOUR_ADMOB_REWARDED_AD_UNIT_ID");
	}
	
	public void HandleOnAdLoaded(object sender, EventArgs args)
	{
		
	}
	
	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		
	}
	
	public void HandleOnAdOpening(object sender, EventArgs args)
	{
		
	}
	
	public void HandleOnAdStarted(object sender, EventArgs args)
	{
		
	}
	
	public void HandleOnAdClosed(object sender, EventArgs args)
	{

	}
	
	public void HandleOnAdRewarded(object sender, Reward args)
	{
		// The bonus equals the battle gold at the moment of the reward, so GoHome pays it twice.
		// For example, 40 battle gold gives 80 in total.
		newgold = CardJudgment.thisGameGetGold;
	}
	
	public void HandleOnAdLeavingApplication(object sender, EventArgs args)
	{
		
	}


	private void TryOne(){
		if (rewardBasedVideoAd.IsLoaded()) {
			print ("成功");
		} else {
			print ("失敗");
		}
	}
	
	//===================================================
	public void Nigeru(){
		GOL (0);
	}
	
	public void GoHome(){
		GOL (newgold + CardJudgment.thisGameGetGold);
	}
	
	
	public void GOL(int getgold){
		GOHOMEIMAGE.gameObject.SetActive (true);
		// Repeated presses show the image again, but the gold is added and the scene load is
		// started only once.
		if (! LoadStarted) {
			LoadStarted = true;
			PlayerPrefs.SetInt ("PlayerGold", PlayerPrefs.GetInt ("PlayerGold") + getgold);
			StartCoroutine(DisplayLoadingScreen("Lobby"));				
		}
	}

	IEnumerator DisplayLoadingScreen(string level)
	{
		// Delays the scene load by half a second after the loading image is shown.
		yield return new WaitForSeconds(0.5f);
		AsyncOperation async = Application.LoadLevelAsync(level);
		// Before the loop, this shows loading's previous value, which is 0 on the first run.
		GOGOtext.text = "Loading" + loading.ToString() +"%" ; //顯示loading
		while (!async.isDone) {
			loading = (int) (async.progress * 100.0f);
			// The displayed value is progress plus 10. For example, progress 0.9 gives loading 90
			// and shows "Loading100%".
			GOGOtext.text = "Loading"+ (loading+10).ToString() +"%" ; //顯示loading數字
			yield return null; //繼續等待
		}
	}

}
