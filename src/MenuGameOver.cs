/*
 * Drives the game-over panel. OnEnable runs each time the panel is shown: it subscribes to the
 * video-reward and purchase events, fills in scores and coins, labels the bonus a rewarded video
 * would give, runs the rate-prompt counter, posts totals to the leaderboard and achievements, and
 * plays a sound. OnDisable removes those subscriptions. Update counts the displayed score up to
 * the run's score over several frames. The two event handlers pay out rewards: a video adds the
 * labelled bonus, and a later purchase adds the boosted total again, each reported through a
 * pooled EventSubCoin.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using com.miralio.sdkminigame;
using System;

public class MenuGameOver : MonoBehaviour
{
    public GameObject popUpTrialCharacter;
    public Text txtScore;
    public Text txtBestScore;
    public Text txtCoinRecive;
    public GameObject newScoreImg;
    public GameObject btnGift, panelGift;
    /// <summary>
    /// index_sub is the score shown during the count-up, numberOffset is its base step per frame,
    /// and isStop ends the count-up.
    /// </summary>
    private int index_sub = 0, numberOffset = 20;
    private bool isStop = false;
    public GameObject QR_code_ad;
    public Text txtScoreShare;
    public GameObject objBtnWatchVideo;
    public GameObject objBtnWatchVideoDisable;
    public Text txtShowInfoReciveCoin, txtShowInBuyMore;
    public GameObject objBuyMoreReward;
    /// <summary>
    /// The run's coins after the video bonus; set by OnWatchVideoSuccess and read by
    /// OnPurchaseSuccessX2Reward.
    /// </summary>
    private int totalCoinRecive;
    private static int index = 0;
    void OnEnable()
    {
        EventManager.Instance.AddListener<EventWatchVideoSuccess>(OnWatchVideoSuccess);
        EventManager.Instance.AddListener<EventPurchaseSuccessX2Reward>(OnPurchaseSuccessX2Reward);
        RewardedAdsManager.Instance.ShowNativeAds();
        txtBestScore.text = HelperScript.getHighScore().ToString();
        txtCoinRecive.text = GameManager.Instance.numberCoinReviceWhenPlay.ToString();
        // Each showing counts the score up from zero again.
        index_sub = 0;
        isStop = false;
        // A video doubles runs of up to 800 coins. Larger runs get a fraction that shrinks with
        // indexLevel: 75% at level 0, 50% at levels 1 and 2, 25% at level 3 and 12.5% beyond.
        // Example: 1000 coins at level 3 shows "+250", and since the int cast drops fractions,
        // 1001 at level 4 shows "+125".
        if (GameManager.Instance.numberCoinReviceWhenPlay <= 800)
        {
            txtShowInfoReciveCoin.text = "x2";
        }
        else
        {
            switch (GameManager.Instance.indexLevel)
            {
                case 0:
                    txtShowInfoReciveCoin.text = "+" + ((int)(0.75f * GameManager.Instance.numberCoinReviceWhenPlay)).ToString();
                    break;
                case 1:
                    txtShowInfoReciveCoin.text = "+" + ((int)(0.5f * GameManager.Instance.numberCoinReviceWhenPlay)).ToString();
                    break;
                case 2:
                    txtShowInfoReciveCoin.text = "+" + ((int)(0.5f * GameManager.Instance.numberCoinReviceWhenPlay)).ToString();
                    break;
                case 3:
                    txtShowInfoReciveCoin.text = "+" + ((int)(0.25f * GameManager.Instance.numberCoinReviceWhenPlay)).ToString();
                    break;
                default:
                    txtShowInfoReciveCoin.text = "+" + ((int)(0.125f * GameManager.Instance.numberCoinReviceWhenPlay)).ToString();
                    break;
            }
        }

        CheckCoditionRateGame();
        CheckLoadedAds();


        SDKManager.instance.LogScreenGoogleAnalytics("Main Game Over");

        // Trial-character runs add nothing to the distance total and post no leaderboard score,
        // but the achievement checks below still run on the stored totals.
        if (!GameManager.Instance.isTrialCharacter)
        {
            GameManager.Instance.TotalMet = GameManager.Instance.TotalMet + ScoreScripts.Score;
            PlayerPrefs.SetInt("totalMet", GameManager.Instance.TotalMet);
            //Commit to Google play leader board
            GooglePlayServicesManager.Instance.PostScoreToLeaderboard(HelperScript.getHighScore());
        }
        if (GameManager.Instance.TotalMet >= ConstanceTag.best_runner)
        {
            // Commit Achievement BEST_RUNNER
            GooglePlayServicesManager.Instance.UnlockAchievement(GooglePlayServicesManager.NormalAchievement.BEST_RUNNER);
        }
        if (GameManager.Instance.TotalCoin >= ConstanceTag.best_collector)
        {
            // Commit Achievement COLLECT_COIN
            GooglePlayServicesManager.Instance.UnlockAchievement(GooglePlayServicesManager.NormalAchievement.COLLECT_COIN);
        }
        if (GameManager.Instance.total_spend_money >= ConstanceTag.total_spend_coins)
        {
            // Commit Achievement SPEND_COIN
            GooglePlayServicesManager.Instance.UnlockAchievement(GooglePlayServicesManager.NormalAchievement.SPEND_COIN);
        }

        // The gift button appears once either total exceeds its stored threshold.
        if ((GameManager.Instance.TotalMet > GameManager.Instance.TotalMetPass) || (GameManager.Instance.TotalCoin > GameManager.Instance.TotalCoinPass))
        {
            btnGift.SetActive(true);
        }
        // isNewScore is cleared here, so the new-record image and sound play only on the first
        // showing after a record.
        if (GameManager.Instance.isNewScore)
        {
            AudioController.PlayEfxClip("SoundGameOver1");
            newScoreImg.SetActive(true);
            GameManager.Instance.isNewScore = false;
        }
        else
        {
            AudioController.PlayEfxClip("SoundGameOver2");
            newScoreImg.SetActive(false);
        }
    }
    private void OnDisable()
    {
        GameManager.Instance.isShareSubCoin = true;
        RewardedAdsManager.Instance.HideNativeAds();
        // Removing the listeners to match OnEnable keeps a hidden panel from paying out video or
        // purchase rewards.
        EventManager.Instance.RemoveListener<EventWatchVideoSuccess>(OnWatchVideoSuccess);
        EventManager.Instance.RemoveListener<EventPurchaseSuccessX2Reward>(OnPurchaseSuccessX2Reward);
    }

    private void OnDestroy()
    {
        RewardedAdsManager.Instance.HideNativeAds();
    }

    public void Replay()
    {
        GameManager.Instance.isPetAppear = false;
        // Retrying hides this panel and opens the trial-character popup instead of reloading the
        // scene.
        popUpTrialCharacter.SetActive(true);
        EventManager.Instance.TriggerEvent(new EventChangeStatusBtn());
        this.gameObject.SetActive(false);
        SDKManager.instance.LogScreenGoogleAnalytics("Click Retry");
        GameManager.Instance.typePanel_InGame = 4;
    }

    public void Home()
    {
        GameManager.Instance.isCheckShowSale = true;
        // Play time is logged as the seconds between now and the tick count saved under
        // "CheckTimeInGame"; a tick is 100 ns, so a gap of 600,000,000 ticks logs as 60 seconds.
        long tick = System.DateTime.Now.Ticks;
        long timeInGame = long.Parse(PlayerPrefs.GetString("CheckTimeInGame"));
        SDKManager.instance.LogTimeInGame((long)TimeSpan.FromTicks(tick - timeInGame).TotalSeconds);

        // Leaving for the menu restores the saved character, clears the trial and pet flags, and
        // sets priceTrial back to 100.
        GameManager.Instance.TypeCharacter = HelperScript.GetTypeCharacter();
        GameManager.Instance.priceTrial = 100;
        GameManager.Instance.isPetAppear = false;
        GameManager.Instance.isTrialCharacter = false;
        SceneManager.LoadScene("Menu");
    }

    public void ShareImgFb()
    {
        RewardedAdsManager.Instance.HideNativeAds();
        // The score and QR image are shown so they appear in the screenshot that FBHolder takes;
        // DisableQRCode hides the image again one second later.
        txtScoreShare.text = ScoreScripts.Score.ToString();
        QR_code_ad.SetActive(true);
        GameManager.Instance.isTypeShareScreen = true;
        GameManager.Instance.typeEventCallBack = 1;
        FBHolder.instance.TakeScreen();
        StartCoroutine(DisableQRCode());

        SDKManager.instance.LogScreenGoogleAnalytics("Click Share FB");
    }

    public void BtnGift()
    {
        panelGift.SetActive(true);
        SDKManager.instance.LogScreenGoogleAnalytics("Click Gift");
    }

    private void Update()
    {
        // The step per frame depends on the score: 20 below 100, 40 from 100, 60 from 500 and 160
        // above 1000. Example: for a score of 250 the count runs 40, 80 and so on to 280 after
        // seven frames; since 280 ≥ 250, the exact 250 is shown and the count stops. The count-up
        // is skipped for trial-character runs.
        if (!isStop)
        {
            if (!GameManager.Instance.isTrialCharacter)
            {
                if (ScoreScripts.Score > 1000)
                {
                    index_sub = index_sub + 8 * numberOffset;
                }
                else if (ScoreScripts.Score >= 500)
                {
                    index_sub = index_sub + 3 * numberOffset;
                }
                else if (ScoreScripts.Score >= 100)
                {
                    index_sub = index_sub + 2 * numberOffset;
                }
                else
                {
                    index_sub = index_sub + numberOffset;
                }
                txtScore.text = index_sub.ToString();
                if (index_sub >= ScoreScripts.Score)
                {
                    txtScore.text = ScoreScripts.Score.ToString();
                    isStop = true;
                }
            }
        }
    }

    private void CheckLoadedAds()
    {
        // Shows the live video button or the greyed one, depending on whether a rewarded video is
        // ready right now.
        if (RewardedAdsManager.Instance.IsAdsRewardedToShow())
        {
            objBtnWatchVideo.SetActive(true);
            objBtnWatchVideoDisable.SetActive(false);
        }
        else
        {
            objBtnWatchVideo.SetActive(false);
            objBtnWatchVideoDisable.SetActive(true);
        }
    }

    public void WatchVideo()
    {
        RewardedAdsManager.Instance.HideNativeAds();
        // The button is switched off before the video is requested; in this code only OnEnable
        // turns it back on, so it cannot be pressed again while the panel stays open.
        objBtnWatchVideo.SetActive(false);
        objBtnWatchVideoDisable.SetActive(true);
        SDKManager.instance.LogScreenGoogleAnalytics("Click Watch Ads");
        GameManager.Instance.typeCallBackVideo = 7;
        RewardedAdsManager.Instance.ShowRewardBasedVideo();
    }
    IEnumerator DisableQRCode()
    {
        yield return new WaitForSeconds(1f);
        QR_code_ad.SetActive(false);
    }

    /// <summary>
    /// Until "CoditionRate" is set, each game over adds one to "CheckDie". At 20 or more deaths
    /// with a best score of at least 200, the popup shows and the flag is set to 1. After that,
    /// every run scoring 100 or more shows the popup.
    /// </summary>
    private void CheckCoditionRateGame()
    {
        int highScore = HelperScript.getHighScore();
        int checkRated = PlayerPrefs.GetInt("CoditionRate");
        
        if (checkRated == 0)
        {
            int checkCountGame = PlayerPrefs.GetInt("CheckDie");
            checkCountGame += 1;
            PlayerPrefs.SetInt("CheckDie", checkCountGame);
            if (checkCountGame >= 20 && highScore >= 200)
            {
                PopUpController.Instance.ShowPopUpRate();
                PlayerPrefs.SetInt("CoditionRate", 1);
            }
        }
        else
        {
            if (ScoreScripts.Score >= 100)
            {
                PopUpController.Instance.ShowPopUpRate();
            }
        }
    }

    private void OnWatchVideoSuccess(EventWatchVideoSuccess data)
    {
        if (GameManager.Instance.numberCoinReviceWhenPlay <= 800)
        {
            totalCoinRecive = GameManager.Instance.numberCoinReviceWhenPlay * 2;
            txtCoinRecive.text = totalCoinRecive.ToString();
            txtShowInBuyMore.text = "+" + totalCoinRecive.ToString();
        }
        else
        {
            switch (GameManager.Instance.indexLevel)
            {
                case 0:
                    totalCoinRecive = GameManager.Instance.numberCoinReviceWhenPlay + (int)(0.75f * GameManager.Instance.numberCoinReviceWhenPlay);
                    txtCoinRecive.text =totalCoinRecive.ToString();
                    txtShowInBuyMore.text = "+" + totalCoinRecive.ToString();
                    break;
                case 1:
                    totalCoinRecive = GameManager.Instance.numberCoinReviceWhenPlay + (int)(0.5f * GameManager.Instance.numberCoinReviceWhenPlay);
                    txtCoinRecive.text = totalCoinRecive.ToString();
                    txtShowInBuyMore.text = "+" + totalCoinRecive.ToString();
                    break;
                case 2:
                    totalCoinRecive = GameManager.Instance.numberCoinReviceWhenPlay + (int)(0.5f * GameManager.Instance.numberCoinReviceWhenPlay);
                    txtCoinRecive.text = totalCoinRecive.ToString();
                    txtShowInBuyMore.text = "+" + totalCoinRecive.ToString();
                    break;
                case 3:
                    totalCoinRecive = GameManager.Instance.numberCoinReviceWhenPlay + (int)(0.25f * GameManager.Instance.numberCoinReviceWhenPlay);
                    txtCoinRecive.text = totalCoinRecive.ToString();
                    txtShowInBuyMore.text = "+" + totalCoinRecive.ToString();
                    break;
                default:
                    totalCoinRecive = GameManager.Instance.numberCoinReviceWhenPlay + (int)(0.125f * GameManager.Instance.numberCoinReviceWhenPlay) ;
                    txtCoinRecive.text = totalCoinRecive.ToString();
                    txtShowInBuyMore.text = "+" + totalCoinRecive.ToString();
                    break;
            }
        }
        // The bonus is what the video adds to the run's coins.
        GameManager.Instance.MoneyGame += totalCoinRecive - GameManager.Instance.numberCoinReviceWhenPlay;
        HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
        // The event object is taken from a pool and created fresh when the pool returns null; it
        // carries the new balance to listeners.
        EventSubCoin eventSubCoin = PandaController.SubCoinPool.New();
        if (eventSubCoin == null)
        {
            eventSubCoin = new EventSubCoin();
        }
        eventSubCoin.ReciveCoins(GameManager.Instance.MoneyGame);
        EventManager.Instance.TriggerEvent(eventSubCoin);
        objBuyMoreReward.SetActive(true);
    }

    /// <summary>
    /// Pays the totalCoinRecive left by the last video reward a second time and shows twice that
    /// amount. Example: after a 400-coin run was doubled to 800, the label shows 1600 and MoneyGame
    /// gains another 800.
    /// </summary>
    private void OnPurchaseSuccessX2Reward(EventPurchaseSuccessX2Reward data)
    {
        DialogController.Instance.ShowDialog("Get Coin Done");
        objBuyMoreReward.SetActive(false);
        txtCoinRecive.text = (2 * totalCoinRecive).ToString();

        GameManager.Instance.MoneyGame += totalCoinRecive;
        HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
        EventSubCoin eventSubCoin = PandaController.SubCoinPool.New();
        if (eventSubCoin == null)
        {
            eventSubCoin = new EventSubCoin();
        }
        eventSubCoin.ReciveCoins(GameManager.Instance.MoneyGame);
        EventManager.Instance.TriggerEvent(eventSubCoin);
    }
    public void CloseObjBuyMore()
    {
        objBuyMoreReward.SetActive(false);
    }
    /// <summary>
    /// Opens another game's store page through the market: scheme.
    /// </summary>
    public void ClickBombHero() {
        Application.OpenURL("market://details?id=com.example.bomberhero");
    }
}
