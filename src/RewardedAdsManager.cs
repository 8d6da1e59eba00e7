using System;
using AdNetwork;
using UnityEngine;

/// <summary>
/// The game's ads: a rewarded video, whose reward goes to the screen that asked for it
/// (GameManager.typeCallBackVideo), and a native ad, never shown once ads are removed.
/// </summary>
public class RewardedAdsManager : Singleton<RewardedAdsManager>
{
    private RewardedVideo rewardedVideo = new RewardedVideo();
    private NativeAd nativeAd = new NativeAd();

    void Awake()
    {
        rewardedVideo.onWatchedToEnd += OnVideoWatched;
    }

    public bool IsAdsRewardedToShow()
    {
        return rewardedVideo.IsReady();
    }

    public void ShowRewardBasedVideo()
    {
        rewardedVideo.Show();
    }

    public void ShowNativeAds()
    {
        if (GameManager.Instance.noAds == 0)
        {
            nativeAd.Show();
        }
    }

    public void HideNativeAds()
    {
        nativeAd.Hide();
    }

    /// <summary>
    /// 1 is the save-me panel, 3 the gift panel, 6 the trial panel and 7 game over.
    /// </summary>
    private void OnVideoWatched()
    {
        switch (GameManager.Instance.typeCallBackVideo)
        {
            case 1:
                // Continues the run as SaveMeByGold does, without the price; indexSaveMe 1 offers
                // no second video this run.
                SaveMeScript.indexSaveMe = 1;
                PandaController.stage = PandaController.StagePanda.Start;
                GameManager.Instance.isSaveMe = true;
                GameManager.Instance.typePanel_InGame = 1;
                SaveMeScript saveMe = FindObjectOfType<SaveMeScript>();
                if (saveMe != null)
                {
                    saveMe.gameObject.SetActive(false);
                }
                break;
            case 3:
                GameManager.Instance.MoneyGame += ConstanceTag.free_watch;
                HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
                GameManager.Instance.numberWatchVideo--;
                if (GameManager.Instance.numberWatchVideo <= 0)
                {
                    GameManager.Instance.numberWatchVideo = 0;
                }
                PlayerPrefs.SetInt(ConstanceTag.numberWatchVideo, GameManager.Instance.numberWatchVideo);
                // The next video waits 5 minutes from these stamps.
                GameManager.Instance.watchAdsNext = 1;
                PlayerPrefs.SetInt(ConstanceTag.CHECK_WATCH_ADS, 1);
                PlayerPrefs.SetString(ConstanceTag.TIME_SAVE_ADS, DateTime.Now.Ticks.ToString());
                PlayerPrefs.SetString(ConstanceTag.TIME_SAVE_ADS_CHECK, DateTime.Now.Ticks.ToString());
                GameManager.Instance.isCheckWatchVideo = true;
                EventSubCoin eventSubCoin = PandaController.SubCoinPool.New();
                if (eventSubCoin == null)
                {
                    eventSubCoin = new EventSubCoin();
                }
                eventSubCoin.ReciveCoins(GameManager.Instance.MoneyGame);
                EventManager.Instance.TriggerEvent(eventSubCoin);
                EventManager.Instance.TriggerEvent(new GetCoinRewardDone());
                break;
            case 6:
            case 7:
                EventManager.Instance.TriggerEvent(new EventWatchVideoSuccess());
                break;
        }
    }
}
