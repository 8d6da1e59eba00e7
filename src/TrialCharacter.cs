/*
 * Drives a character panel where the shown character can be bought with coins, tried once for a
 * fee, equipped, or unlocked by a rewarded video. The two video characters, DED_PAN and
 * INDIAN_PAN, then stay unlocked for a 10800-second (three-hour) countdown. The remaining seconds
 * and the tick count at save time are written to PlayerPrefs on disable, destroy and pause. They
 * are read back on enable with the elapsed wall time subtracted, so time passes while the panel is
 * closed. ChangeStatusButton, run on EventChangeStatusBtn, sets the buttons and switches on the
 * per-frame countdown in Update. When a countdown expires, the unlock is cleared and a selected
 * expired character falls back to IRON_PAN.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class TrialCharacter : MonoBehaviour
{
    public GameObject panelNotMoney;

    public Button btnTrialPlayer;

    public Image imgTitleTrial;
    public Image imgCoin;
    public Text priceTry;

    public Text txtPriceBuyPlayer;
    public Button btnBuyPlayer;
    public Button btnEquipedPlayer;
    public Text txtTimeUsePlayer;

    public GameObject[] arrObjEffPan;

    public Button btnWatchVideo;
    public Image imgTextWatch;
    public Image imgWatch;

    public GameObject btnPanelTrial;

    public GameObject objIndiaPanda;

    /// <summary>
    /// Unlock flags read from HelperScript slots 0 and 4 for the two video characters; 1 means
    /// unlocked, and only then are timers saved.
    /// </summary>
    private int checkUnlockDedPan;
    private int checkUnlockIndiPan;

    /// <summary>
    /// Seconds left on each video unlock, counted down per frame by CheckUpdate* and persisted
    /// under "restTime" and "restTimeDian".
    /// </summary>
    private float restTimeDed;
    private float restTimeIndian;

    /// <summary>
    /// Set by ChangeStatusButton for the two video characters only; while false, Update does
    /// nothing.
    /// </summary>
    bool isStartCheckTime;

    private bool isCheckRewarded;

    void Awake()
    {
        btnTrialPlayer.onClick.AddListener(TryOnClick);
        btnBuyPlayer.onClick.AddListener(BuyOnClick);
        btnEquipedPlayer.onClick.AddListener(EquipOnClick);
        btnWatchVideo.onClick.AddListener(WatchVideoOnClick);
        btnPanelTrial.SetActive(true);
        // Listeners are added in Awake and removed only in OnDestroy, so the panel keeps receiving
        // events while disabled.
        EventManager.Instance.AddListener<EventChangeStatusBtn>(OnChangeStatusBtn);
        EventManager.Instance.AddListener<EventWatchVideoSuccess>(OntWatchVideoSuccess);
    }

    void OnEnable()
    {
        // Loading both countdowns here means a video unlock that expired while the panel was
        // closed is reset before any button state is shown.
        CheckTimeUseDed();
        CheckTimeUseIndian();

        if (GameManager.Instance.isHideIndiaPan)
        {
            objIndiaPanda.SetActive(false);
        }

        GameManager.Instance.isTrialCharacter = false;
        com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics("Panel Trial Panda");
    }

    void OnDisable()
    {
        // Saving on disable pairs with the load in OnEnable; without it the countdown would
        // restart from a stale saved value.
        CheckTimeUseWhenDisable();
    }

    void OnDestroy()
    {
        CheckTimeUseWhenDisable();
        EventManager.Instance.RemoveListener<EventChangeStatusBtn>(OnChangeStatusBtn);
        EventManager.Instance.RemoveListener<EventWatchVideoSuccess>(OntWatchVideoSuccess);
    }


    void Update()
    {
        if (isStartCheckTime == true)
        {
            // Ad availability is read every frame, so the watch-video button follows later ad
            // loads.
            isCheckRewarded = RewardedAdsManager.Instance.IsAdsRewardedToShow();
            // Only the character currently shown has its watch button or countdown refreshed;
            // other characters are not touched.
            switch (GameManager.Instance.TypeCharacter)
            {
                case ConstanceTag.DED_PAN:
                    CheckUpdateDedPan();
                    break;
                case ConstanceTag.INDIAN_PAN:
                    CheckUpdateIndianPan();
                    break;
            }
        }

    }

 

    /// <summary>
    /// Writes the remaining seconds and a fresh timestamp only for unlocked video characters, so
    /// the next CheckTimeUse* subtracts just the time since this call.
    /// </summary>
    void CheckTimeUseWhenDisable()
    {
        txtTimeUsePlayer.text = string.Empty;

        if (checkUnlockDedPan == 1)
        {
            PlayerPrefs.SetFloat("restTime", restTimeDed);

            CheckTimeDed();
        }

        if (checkUnlockIndiPan == 1)
        {
            PlayerPrefs.SetFloat("restTimeDian", restTimeIndian);

            CheckTimeIndian();
        }
    }

    void CheckTimeDed()
    {
        // PlayerPrefs has no long setter, so the tick count is stored as a string and parsed back
        // in CheckTimeUseDed.
        PlayerPrefs.SetString("timeSave", DateTime.Now.Ticks.ToString());
    }

    void CheckTimeIndian()
    {
        PlayerPrefs.SetString("timeSaveIndian", DateTime.Now.Ticks.ToString());
    }

    /// <summary>
    /// Skipped entirely once "CHECK_PURCHASE_DED" is nonzero. While locked, it primes a full 10800
    /// s and marks the character as in the shop. Once unlocked, it subtracts the elapsed time from
    /// the saved remainder.
    /// </summary>
    void CheckTimeUseDed()
    {
        checkUnlockDedPan = HelperScript.GetUnlockCharacter(0);

        if (PlayerPrefs.GetInt("CHECK_PURCHASE_DED", 0) == 0)
        {
            if (checkUnlockDedPan == 0)
            {
                txtTimeUsePlayer.text = string.Empty;

                restTimeDed = 10800f;

                PlayerPrefs.SetInt("CHECK_DED_IN_SHOP", 1);
            }
            else if (PlayerPrefs.GetInt("CHECK_DED_IN_SHOP", 0) == 1)
            {
                // This branch needs "timeSave" to hold a number written by CheckTimeDed;
                // long.Parse throws if it does not.
                restTimeDed = PlayerPrefs.GetFloat("restTime");

                string lastTime = PlayerPrefs.GetString("timeSave");
                long lastTicks = long.Parse(lastTime);

                long currentTicks = DateTime.Now.Ticks;
                // Example: a saved remainder of 10800 with ticks stamped one hour ago gives
                // timeLeft 3600, so 7200 seconds remain.
                float timeLeft = (float)TimeSpan.FromTicks(currentTicks - lastTicks).TotalSeconds;

                restTimeDed = restTimeDed - timeLeft;

                // A remainder below zero means the unlock ran out while away, so it is reset
                // before the panel shows it.
                if (restTimeDed < 0.0f)
                {
                    ResetDeadPan();
                }
            }
        }
    }

    /// <summary>
    /// Same as CheckTimeUseDed but for INDIAN_PAN with the "restTimeDian"/"timeSaveIndian" keys.
    /// </summary>
    void CheckTimeUseIndian()
    {
        checkUnlockIndiPan = HelperScript.GetUnlockCharacter(4);

        if (PlayerPrefs.GetInt("CHECK_PURCHASE_INDIPAN", 0) == 0)
        {
            if (checkUnlockIndiPan == 0)
            {
                txtTimeUsePlayer.text = string.Empty;

                restTimeIndian = 10800f;

                PlayerPrefs.SetInt("CHECK_INDI_IN_SHOP", 1);
            }
            else if (PlayerPrefs.GetInt("CHECK_INDI_IN_SHOP", 0) == 1)
            {
                restTimeIndian = PlayerPrefs.GetFloat("restTimeDian");

                string lastTime = PlayerPrefs.GetString("timeSaveIndian");
                long lastTicks = long.Parse(lastTime);

                long currentTicks = DateTime.Now.Ticks;
                float timeLeft = (float)TimeSpan.FromTicks(currentTicks - lastTicks).TotalSeconds;

                restTimeIndian = restTimeIndian - timeLeft;

                if (restTimeIndian < 0.0f)
                {
                    ResetIndianPan();
                }
            }
        }

    }

    /// <summary>
    /// Per-frame work for DED_PAN: when locked, mirror ad availability on the watch button at 30%
    /// or full alpha; when unlocked by a video, not bought, tick down and show h:m:s.
    /// </summary>
    private void CheckUpdateDedPan()
    {
        // While locked, the button state is rewritten only when it differs from isCheckRewarded,
        // so the colors are not reassigned every frame.
        if (checkUnlockDedPan == 0)
        {
            if (isCheckRewarded == true)
            {
                if (btnWatchVideo.interactable == false)
                {
                    btnWatchVideo.interactable = true;
                    btnWatchVideo.transition = Selectable.Transition.SpriteSwap;

                    Color color = imgWatch.color;
                    color.a = 1.0f;
                    imgWatch.color = color;

                    color = imgTextWatch.color;
                    color.a = 1.0f;
                    imgTextWatch.color = color;
                }
            }
            else
            {
                if (btnWatchVideo.interactable == true)
                {
                    btnWatchVideo.interactable = false;
                    btnWatchVideo.transition = Selectable.Transition.ColorTint;

                    Color color = imgWatch.color;
                    color.a = 0.3f;
                    imgWatch.color = color;

                    color = imgTextWatch.color;
                    color.a = 0.3f;
                    imgTextWatch.color = color;
                }
            }


        }
        else if (PlayerPrefs.GetInt("CHECK_PURCHASE_DED", 0) == 0 && PlayerPrefs.GetInt("CHECK_DED_IN_SHOP", 0) == 1)
        {
            // Example: 3725.5 s gives hours 1, minutes (125.5/60) = 2, seconds 5, shown as "Use
            // in: 1:2:5"; parts are not zero-padded.
            restTimeDed -= Time.deltaTime;
            int hours = (int)(restTimeDed / 3600);
            int minutes = (int)((restTimeDed - hours * 3600) / 60);
            int seconds = (int)(restTimeDed - hours * 3600 - minutes * 60);
            txtTimeUsePlayer.text = "Use in: " + hours.ToString() + ":" + minutes.ToString() + ":" + seconds.ToString();

            // On expiry the unlock is cleared and the flag drops to 0, so the next frame takes the
            // locked branch above.
            if (restTimeDed <= 0.0f)
            {
                ResetDeadPan();
            }
        }
    }

    /// <summary>
    /// Mirrors CheckUpdateDedPan, but while locked it only toggles interactable and the transition,
    /// leaving the watch images' alpha unchanged.
    /// </summary>
    private void CheckUpdateIndianPan()
    {
        if (checkUnlockIndiPan == 0)
        {
            if (isCheckRewarded == true)
            {
                if (btnWatchVideo.interactable == false)
                {
                    btnWatchVideo.interactable = true;
                    btnWatchVideo.transition = Selectable.Transition.SpriteSwap;
                }
            }
            else
            {
                if (btnWatchVideo.interactable == true)
                {
                    btnWatchVideo.interactable = false;
                    btnWatchVideo.transition = Selectable.Transition.ColorTint;
                }
            }

        }
        else if (PlayerPrefs.GetInt("CHECK_PURCHASE_INDIPAN", 0) == 0 && PlayerPrefs.GetInt("CHECK_INDI_IN_SHOP", 0) == 1)
        {
            restTimeIndian -= Time.deltaTime;
            int hours = (int)(restTimeIndian / 3600);
            int minutes = (int)((restTimeIndian - hours * 3600) / 60);
            int seconds = (int)(restTimeIndian - hours * 3600 - minutes * 60);
            txtTimeUsePlayer.text = "Use in: " + hours.ToString() + ":" + minutes.ToString() + ":" + seconds.ToString();

            if (restTimeIndian <= 0.0f)
            {
                ResetIndianPan();
            }
        }
    }

    /// <summary>
    /// Rewinds to the locked state: a full 10800 s is saved for the next unlock. If the expired
    /// character is selected, it falls back to IRON_PAN and that choice is persisted. The unlock
    /// slot is then cleared.
    /// </summary>
    void ResetDeadPan()
    {
        checkUnlockDedPan = 0;

        txtTimeUsePlayer.text = string.Empty;
        restTimeDed = 10800f;
        PlayerPrefs.SetFloat("restTime", restTimeDed);

        if (GameManager.Instance.TypeCharacter == ConstanceTag.DED_PAN)
        {
            GameManager.Instance.TypeCharacter = ConstanceTag.IRON_PAN;
            HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
        }

        HelperScript.SetUnlockCharacter(ConstanceTag.DED_PAN - 2, 0);

    }

    void ResetIndianPan()
    {
        checkUnlockIndiPan = 0;

        txtTimeUsePlayer.text = string.Empty;
        restTimeIndian = 10800f;
        PlayerPrefs.SetFloat("restTimeDian", restTimeIndian);

        if (GameManager.Instance.TypeCharacter == ConstanceTag.INDIAN_PAN)
        {
            GameManager.Instance.TypeCharacter = ConstanceTag.IRON_PAN;
            HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
        }

        HelperScript.SetUnlockCharacter(ConstanceTag.INDIAN_PAN - 2, 0);

    }

	/// <summary>
	/// Coin purchase exists only for GREEN_PAN, SUPER_PAN and BAT_PAN; other characters do nothing
	/// here. A successful buy unlocks the character, deducts and saves money, selects the
	/// character, adds the price to the "spend money" total and goes to GamePlay. Too few coins
	/// opens panelNotMoney with typePanel_InGame 6. The click event is logged either way.
	/// </summary>
	void BuyOnClick()
	{
		switch (GameManager.Instance.TypeCharacter)
		{
			case ConstanceTag.GREEN_PAN:
				if (GameManager.Instance.MoneyGame >= ConstanceTag.price_greenpan)
				{
					HelperScript.SetUnlockCharacter(1, 1);
					GameManager.Instance.MoneyGame -= ConstanceTag.price_greenpan;
					HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);

					GameManager.Instance.TypeCharacter = ConstanceTag.GREEN_PAN;
					HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);

					GameManager.Instance.total_spend_money += ConstanceTag.price_greenpan;
				    PlayerPrefs.SetInt("spend money", GameManager.Instance.total_spend_money);

					//SDKMiniGame:LogEventClick
					com.miralio.sdkminigame.SDKManager.instance.LogEventClick("GreenPan Purchased");
                    
					//SDKMiniGame:LogEventClick
					com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Used GreenPan to play");

					SceneFading.Instance.LoadLevel("GamePlay");
				}
				else
				{
					panelNotMoney.SetActive(true);
					GameManager.Instance.typePanel_InGame = 6;
				}

				//SDKMiniGame:LogEventClick
				com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Click Btn Buy GreenPan");

				break;

			case ConstanceTag.SUPER_PAN:
				if (GameManager.Instance.MoneyGame >= ConstanceTag.price_superpan)
				{
					HelperScript.SetUnlockCharacter(ConstanceTag.SUPER_PAN - 2, 1);
					GameManager.Instance.MoneyGame -= ConstanceTag.price_superpan;
					HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);

					GameManager.Instance.TypeCharacter = ConstanceTag.SUPER_PAN;
					HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);

					GameManager.Instance.total_spend_money += ConstanceTag.price_superpan;
				    PlayerPrefs.SetInt("spend money", GameManager.Instance.total_spend_money);

					//SDKMiniGame:LogEventClick
					com.miralio.sdkminigame.SDKManager.instance.LogEventClick("SuperPan Purchased");
                    
					//SDKMiniGame:LogEventClick
					com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Used SuperPan to play");


					SceneFading.Instance.LoadLevel("GamePlay");
				}
				else
				{
					panelNotMoney.SetActive(true);
					GameManager.Instance.typePanel_InGame = 6;
				}

				//SDKMiniGame:LogEventClick
				com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Click Btn Buy SuperPan");

				break;

			case ConstanceTag.BAT_PAN:
				if (GameManager.Instance.MoneyGame >= ConstanceTag.price_batpan)
				{
					HelperScript.SetUnlockCharacter(ConstanceTag.BAT_PAN - 2, 1);
					GameManager.Instance.MoneyGame -= ConstanceTag.price_batpan;
					HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);

					GameManager.Instance.TypeCharacter = ConstanceTag.BAT_PAN;
					HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);

					GameManager.Instance.total_spend_money += ConstanceTag.price_batpan;
				    PlayerPrefs.SetInt("spend money", GameManager.Instance.total_spend_money);

					//SDKMiniGame:LogEventClick
					com.miralio.sdkminigame.SDKManager.instance.LogEventClick("BatPan Purchased");
                    
					//SDKMiniGame:LogEventClick
					com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Used BatPan to play");
					SceneFading.Instance.LoadLevel("GamePlay");
				}
				else
				{
					panelNotMoney.SetActive(true);
					GameManager.Instance.typePanel_InGame = 6;
				}

				//SDKMiniGame:LogEventClick
				com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Click Btn Buy BatPan");

				break;
		}
	}



    /// <summary>
    /// SceneManager.LoadScene completes in a later frame, so BtnEquiped still runs with the current
    /// TypeCharacter and persists it.
    /// </summary>
    void EquipOnClick()
    {
		SceneManager.LoadScene("GamePlay");
	

		BtnEquiped(GameManager.Instance.TypeCharacter);
    }

	void WatchVideoOnClick()
    {
        // Value 6 marks the rewarded-video callback as coming from this panel; the reward arrives
        // as EventWatchVideoSuccess, handled by OntWatchVideoSuccess.
        GameManager.Instance.typeCallBackVideo = 6;

        RewardedAdsManager.Instance.ShowRewardBasedVideo();
    }



    /// <summary>
    /// Unlocks the shown video character both in memory and in PlayerPrefs. The flag must be 1
    /// before CheckTimeUseWhenDisable, which only saves unlocked characters. That call stores the
    /// 10800 s primed while locked, timestamped now, so the three hours start at the reward. Other
    /// characters only get the save and scene load.
    /// </summary>
    void OntWatchVideoSuccess(EventWatchVideoSuccess data)
    {
        switch (GameManager.Instance.TypeCharacter)
        {
            case ConstanceTag.DED_PAN:
                GameManager.Instance.TypeCharacter = ConstanceTag.DED_PAN;
                HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
                com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics("Used DedPan to play");
                HelperScript.SetUnlockCharacter(ConstanceTag.DED_PAN - 2, 1);
                checkUnlockDedPan = 1;
                break;

            case ConstanceTag.INDIAN_PAN:
                GameManager.Instance.TypeCharacter = ConstanceTag.INDIAN_PAN;
                HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
                com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics("Used IndiaPan to play");
                checkUnlockIndiPan = 1;
                HelperScript.SetUnlockCharacter(ConstanceTag.INDIAN_PAN - 2, 1);
                break;
        }

        CheckTimeUseWhenDisable();

        SceneManager.LoadScene("GamePlay");
    }


	void OnChangeStatusBtn(EventChangeStatusBtn data)
	{
		ChangeStatusButton();
		ChangeEffPanda();
	}

	/// <summary>
	/// Shows only the effect at index TypeCharacter - 2 and hides the rest; an index outside the
	/// array leaves all of them hidden.
	/// </summary>
	void ChangeEffPanda()
	{
		for (int i = 0; i < arrObjEffPan.Length; i++)
		{
			if (i == GameManager.Instance.TypeCharacter - 2)
			{
				arrObjEffPan[i].SetActive(true);
			}
			else
			{
				arrObjEffPan[i].SetActive(false);
			}
		}
	}

	void ChangeStatusButton()
	{
		// Check xem da mua character nay` chua
		// IRON_PAN has no unlock slot: it is always the player's.
		int unclockPlayer = GameManager.Instance.TypeCharacter == ConstanceTag.IRON_PAN ? 1 : HelperScript.GetUnlockCharacter(GameManager.Instance.TypeCharacter - 2);

		// An owned character shows only Equip. The video characters keep their countdown running,
		// and every other character just saves timers and stops ticking. The early return leaves
		// the trial button's look unchanged.
		if (unclockPlayer == 1)
		{
			btnEquipedPlayer.gameObject.SetActive(true);
			btnBuyPlayer.gameObject.SetActive(false);
			btnTrialPlayer.gameObject.SetActive(false);

			btnWatchVideo.gameObject.SetActive(false);
            
			switch (GameManager.Instance.TypeCharacter)
			{
				case ConstanceTag.DED_PAN:
					CheckTimeUseDed();
					isStartCheckTime = true;
					break;
				case ConstanceTag.INDIAN_PAN:
					CheckTimeUseIndian();
					isStartCheckTime = true;
					break;
				default:			
					CheckTimeUseWhenDisable();
					isStartCheckTime = false;
					break;
			}

			return;
		}
		else
		{
			//Chua Mua : Buy + Trial
			if (btnEquipedPlayer.gameObject.activeSelf)
			{
				btnEquipedPlayer.gameObject.SetActive(false);
			}

			if (!btnBuyPlayer.gameObject.activeSelf)
			{
				btnBuyPlayer.gameObject.SetActive(true);
				btnTrialPlayer.gameObject.SetActive(true);
			}

			// For the video characters, Buy is hidden again after being shown above, leaving Trial
			// and Watch. Priced characters show their price and hide Watch.
			switch (GameManager.Instance.TypeCharacter)
			{
				case ConstanceTag.DED_PAN:
					CheckTimeUseDed();
					if (!btnWatchVideo.gameObject.activeSelf)
					{
						btnWatchVideo.gameObject.SetActive(true);
					}
					if (btnBuyPlayer.gameObject.activeSelf)
					{
						btnBuyPlayer.gameObject.SetActive(false);
					}
					isStartCheckTime = true;
					break;
				case ConstanceTag.GREEN_PAN:
					CheckTimeUseWhenDisable();
					txtPriceBuyPlayer.text = ConstanceTag.price_greenpan.ToString();
					if (btnWatchVideo.gameObject.activeSelf)
					{
						btnWatchVideo.gameObject.SetActive(false);
					}
					isStartCheckTime = false;
					break;
				case ConstanceTag.SUPER_PAN:
					CheckTimeUseWhenDisable();
					txtPriceBuyPlayer.text = ConstanceTag.price_superpan.ToString();
					if (btnWatchVideo.gameObject.activeSelf)
					{
						btnWatchVideo.gameObject.SetActive(false);
					}
					isStartCheckTime = false;
					break;
				case ConstanceTag.BAT_PAN:
					CheckTimeUseWhenDisable();
					txtPriceBuyPlayer.text = ConstanceTag.price_batpan.ToString();
					if (btnWatchVideo.gameObject.activeSelf)
					{
						btnWatchVideo.gameObject.SetActive(false);
					}
					isStartCheckTime = false;
					break;
				case ConstanceTag.INDIAN_PAN:
					CheckTimeUseIndian();
					if (!btnWatchVideo.gameObject.activeSelf)
					{
						btnWatchVideo.gameObject.SetActive(true);
					}
					if (btnBuyPlayer.gameObject.activeSelf)
					{
						btnBuyPlayer.gameObject.SetActive(false);
					}
					isStartCheckTime = true;
					break;
			}

		}

		// Check xem da trial character nay` chua
		int isTrialPlayer = PlayerPrefs.GetInt(ConstanceTag.ARR_PLAYER_TRIAL[GameManager.Instance.TypeCharacter - 2]);
		if (isTrialPlayer == 1)
		{
			btnTrialPlayer.transition = Selectable.Transition.ColorTint;
			btnTrialPlayer.interactable = false;
			Color color = imgTitleTrial.color;
			color.a = 0.3f;
			imgTitleTrial.color = color;
			color = imgCoin.color;
			color.a = 0.3f;
			imgCoin.color = color;
			color = priceTry.color;
			color.a = 0.3f;
			priceTry.color = color;
		}
		else
		{
			btnTrialPlayer.interactable = true;
			btnTrialPlayer.transition = Selectable.Transition.SpriteSwap;
			Color color = imgTitleTrial.color;
			color.a = 1.0f;
			imgTitleTrial.color = color;
			color = imgCoin.color;
			color.a = 1.0f;
			imgCoin.color = color;
			color = priceTry.color;
			color.a = 1.0f;
			priceTry.color = color;
		}
	}

	/// <summary>
	/// Charges priceTrial before the switch, so the fee is taken whatever character is shown. It
	/// marks that character's trial as used, which dims the button in ChangeStatusButton next time.
	/// It then flags the run as a trial and goes to GamePlay.
	/// </summary>
	void TryOnClick()
	{
		if (GameManager.Instance.MoneyGame >= GameManager.Instance.priceTrial)
		{
			GameManager.Instance.MoneyGame -= GameManager.Instance.priceTrial;
			HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);

			switch (GameManager.Instance.TypeCharacter)
			{
				case ConstanceTag.DED_PAN:
					//SDKMiniGame:LogEventClick
					com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Click Btn Trial DedPan");
					PlayerPrefs.SetInt(ConstanceTag.ARR_PLAYER_TRIAL[0], 1);
					break;

				case ConstanceTag.GREEN_PAN:
					//SDKMiniGame:LogEventClick
					com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Click Btn Trial GreenPan");
					PlayerPrefs.SetInt(ConstanceTag.ARR_PLAYER_TRIAL[1], 1);
					break;

				case ConstanceTag.SUPER_PAN:
					//SDKMiniGame:LogEventClick
					com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Click Btn Trial SuperPan");
					PlayerPrefs.SetInt(ConstanceTag.ARR_PLAYER_TRIAL[2], 1);
					break;

				case ConstanceTag.BAT_PAN:
					//SDKMiniGame:LogEventClick
					com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Click Btn Trial BatPan");
					PlayerPrefs.SetInt(ConstanceTag.ARR_PLAYER_TRIAL[3], 1);
					break;

				case ConstanceTag.INDIAN_PAN:
					//SDKMiniGame:LogEventClick
					com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Click Btn Trial IndiaPan");
					PlayerPrefs.SetInt(ConstanceTag.ARR_PLAYER_TRIAL[4], 1);
					break;
			}

			GameManager.Instance.isTrialCharacter = true;

			SceneFading.Instance.LoadLevel("GamePlay");

		}
		else
		{
			panelNotMoney.SetActive(true);

			GameManager.Instance.typePanel_InGame = 6;
		}
	}

    /// <summary>
    /// Maps 1 to 6 onto the character constants, persists the choice and clears the trial flag. Any
    /// other value leaves the selection unchanged but still loads GamePlay.
    /// </summary>
    public void BtnEquiped(int player)
    {
        GameManager.Instance.isTrialCharacter = false;
        switch (player)
        {
            case 1:
                GameManager.Instance.TypeCharacter = ConstanceTag.IRON_PAN;
                HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
                break;
            case 2:
                GameManager.Instance.TypeCharacter = ConstanceTag.DED_PAN;
                HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
                //SDKMiniGame:LogEventClick
                com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Used DedPan to play");
                break;
            case 3:
                GameManager.Instance.TypeCharacter = ConstanceTag.GREEN_PAN;
                HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
                //SDKMiniGame:LogEventClick
                com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Used GreenPan to play");
                break;
            case 4:
                GameManager.Instance.TypeCharacter = ConstanceTag.SUPER_PAN;
                HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
                //SDKMiniGame:LogEventClick
                com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Used SuperPan to play");
                break;
            case 5:
                GameManager.Instance.TypeCharacter = ConstanceTag.BAT_PAN;
                HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
                //SDKMiniGame:LogEventClick
                com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Used BatPan to play");
                break;
            case 6:
                GameManager.Instance.TypeCharacter = ConstanceTag.INDIAN_PAN;
                HelperScript.SetTypeCharacter(GameManager.Instance.TypeCharacter);
                //SDKMiniGame:LogEventClick
                com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Used IndianPan to play");
                
                break;
        }

        SceneManager.LoadScene("GamePlay");
    }



    public void Skip()
    {
        //SDKMiniGame:LogEventClick
        com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Close Panel Trial Player");
        // Swaps the in-memory TypeCharacter back to the persisted selection, so the character
        // shown on this panel is not carried into the game.
        GameManager.Instance.TypeCharacter = HelperScript.GetTypeCharacter();
        GameManager.Instance.isTrialCharacter = false;
        SceneManager.LoadScene("GamePlay");
    }

    /// <summary>
    /// Wall-clock time of the last pause; on resume, the gap since it is taken off both countdowns.
    /// </summary>
    DateTime preTime;
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            // On pause, saves like CheckTimeUseWhenDisable so the app can be closed from the
            // background without losing the remaining time.
            if (checkUnlockDedPan == 1)
            {
                PlayerPrefs.SetFloat("restTime", restTimeDed);
                CheckTimeDed();
            }

            if (checkUnlockIndiPan == 1)
            {
                PlayerPrefs.SetFloat("restTimeDian", restTimeIndian);

                CheckTimeIndian();
            }
            preTime = System.DateTime.Now;
        }
        else
        {
            // Example: paused for 600 s with 7200 s left gives 6600 s on resume; both fields are
            // reduced whether or not they are unlocked.
            double timeLeft = (DateTime.Now - preTime).TotalSeconds;
            restTimeDed -= (float)timeLeft;
            restTimeIndian -= (float)timeLeft;
        }
    }

}
