/*
 * Runs the save-me countdown offered when a run ends, letting the player continue by paying gold
 * or watching a rewarded ad, or skip to the game-over popup. OnEnable picks a random power-up,
 * sets the price and sets the ad button state. Update lowers the timer only while
 * GameManager.isContinus is set and opens the game-over popup once the timer passes -1. Both exit
 * paths reset indexSaveMe and the price.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.miralio.sdkminigame;

public class SaveMeScript : MonoBehaviour
{
	public GameObject btnBuyGold;
	public GameObject btnWatchAds;
	public GameObject btnWatchAdsDis;
	public GameObject btnSkip;
	public Image imgVideo;
	public GameObject panelNotMoney;
	public Text txtGold;
	public GameObject popUpGameOver;
	private float time = 6f;
	private int PriceSaveMe = 400;
	private float timeIndex;
	public Text textTime;
	private int indexSaveGold;
	public static int indexSaveMe = 0;
	public Image imagePowerUp;
	public Sprite[] spritePowerUp;

	void OnEnable() {
		// The countdown starts paused whenever isShowAds is set, since Update only lowers time
		// while isContinus is true.
		if(!GameManager.Instance.isShowAds) {
			GameManager.Instance.isContinus = true;
		} else {
			GameManager.Instance.isContinus = false;
		}
		btnSkip.SetActive(true);
		SDKManager.instance.LogScreenGoogleAnalytics("Main Save Me");
		GameManager.Instance.typePanel_InGame = 2;
		// Integer Random.Range excludes 9, so index is 1 to 8 and spritePowerUp needs at least
		// eight sprites.
		LoadIndex(UnityEngine.Random.Range(1,9));
		time = 16f;
		// After any gold save the current price doubles on each opening, e.g. 400 becomes 800,
		// then 1600.
		if(indexSaveGold != 0) {
			PriceSaveMe = PriceSaveMe * 2;
		}
		if(Singleton<RewardedAdsManager>.Instance.IsAdsRewardedToShow() && indexSaveMe <1) {
			btnWatchAds.SetActive(true);
			btnWatchAdsDis.SetActive(false);
		} else {
			btnWatchAds.SetActive(false);
			btnWatchAdsDis.SetActive(true);
		}
		txtGold.text = PriceSaveMe.ToString();
	}

	void LoadIndex(int index) {
		GameManager.Instance.typePowerUpInstance = index;
		imagePowerUp.sprite = spritePowerUp[index -1];
	}

	// Update is called once per frame
	void Update () {
		if(GameManager.Instance.isContinus) {
			time -= Time.deltaTime;
			if(!btnSkip.activeSelf) {
				btnSkip.SetActive(true);
			}
		}
		if(time >= 0)
		{
			textTime.text = ((int)time).ToString();
		}
		else
		{
			textTime.text = "0";
		}
		timeIndex += Time.deltaTime;

		if(timeIndex > 1f)
		{
			timeIndex = 0;
			AudioController.PlayEfxClip("SoundClock");
		}
		// Fires a second after the label first shows 0, which is about 17 seconds of running
		// countdown from 16. This path sets the price to 200.
		if(time < -1 && !GameManager.Instance.isHidePopUpGameOver) {
			indexSaveMe = 0;
			PriceSaveMe = 200;
			popUpGameOver.SetActive(true);
			GameManager.Instance.typePanel_InGame = 3;
			gameObject.SetActive(false);
		}

		// Matches the time >= 1 check in WatchAds, so no ad starts in the final second.
		if(time < 1) {
			btnWatchAds.SetActive(false);
			btnWatchAdsDis.SetActive(true);
		}

		if(popUpGameOver.activeInHierarchy) {
			indexSaveMe = 0;
			PriceSaveMe = 400;
		}
		if(PandaController.stage == PandaController.StagePanda.NoStart) {
			gameObject.SetActive(false);
		}
		
	}

	public void WatchAds() {
		if(time >= 1f) {
			SDKManager.instance.LogScreenGoogleAnalytics("Click Watch Ads");
			GameManager.Instance.typeCallBackVideo = 1;
			Singleton<RewardedAdsManager>.Instance.ShowRewardBasedVideo();
			btnWatchAds.SetActive(false);
			btnWatchAdsDis.SetActive(true);
		}
		
	}

	/// <summary>
	/// On success it pays, posts the new balance in a pooled or new EventSubCoin, resumes the run
	/// and counts the gold save for the next doubling. Without enough gold it pauses the countdown
	/// and opens the not-money panel.
	/// </summary>
	public void SaveMeByGold() {
		SDKManager.instance.LogScreenGoogleAnalytics("Click Btn Save me by gold");
		if(GameManager.Instance.MoneyGame >= PriceSaveMe) {
			GameManager.Instance.MoneyGame -= PriceSaveMe;
			HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
			EventSubCoin eventSubCoin = PandaController.SubCoinPool.New ();
			if(eventSubCoin == null) {
				eventSubCoin = new EventSubCoin ();	
			}
			eventSubCoin.ReciveCoins(GameManager.Instance.MoneyGame);
			EventManager.Instance.TriggerEvent(eventSubCoin);
			GameManager.Instance.total_spend_money += PriceSaveMe;
			PlayerPrefs.SetInt("spend money", GameManager.Instance.total_spend_money);
			PandaController.stage = PandaController.StagePanda.Start;
			GameManager.Instance.isSaveMe = true;
			gameObject.SetActive(false);
			GameManager.Instance.typePanel_InGame = 1;

			indexSaveGold ++;
		} else {
			GameManager.Instance.isContinus = false;
			panelNotMoney.SetActive(true);
			GameManager.Instance.typePanel_InGame = 6;
		}
	}

	public void EndRun() {
		indexSaveMe = 0;
		PriceSaveMe = 400;
		popUpGameOver.SetActive(true);
		GameManager.Instance.typePanel_InGame = 3;
		gameObject.SetActive(false);

		SDKManager.instance.LogScreenGoogleAnalytics("Click Skip Save Me");
	}

	

}
