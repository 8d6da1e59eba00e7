/*
 * Drives a gift panel with two rewards, a rewarded video and a friend invite, each with a
 * remaining-use count in GameManager and a cooldown countdown. A watchAdsNext or inviteNext value
 * of 1 means that cooldown is running, and 0 means the reward can be claimed. OnEnable rebuilds
 * each countdown from PlayerPrefs by subtracting the time passed since OnDisable saved the tick
 * stamp and the seconds left. Update ticks the running countdowns and switches buttons and labels
 * between the countdown and the reward text. OnApplicationPause takes background time off, and
 * GetCoinRewardDone events refresh the counts.
 */
using Sample;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GiftCoinScript : MonoBehaviour
{
    public Button btnInvited;
    public Button WatchVideo;
    private Animator ani;
    public Text numberInvite, numberWatchVideo;
    public Text txtWatchVideo;
    public GameObject imgCoin;
    public Text txtInviteFriend;
    public GameObject imgCoinInvite;
    /// <summary>
    /// Seconds left in the video cooldown; restTimeInvite is the same for invites, where a full
    /// period is 21600 seconds, six hours.
    /// </summary>
    float restTime;
    float restTimeInvite;

    /// <summary>
    /// Latest result of the rewarded-ad readiness check, refreshed every frame.
    /// </summary>
    bool isCheckReward;
    /// <summary>
    /// preTime is set when the app pauses and used on resume to take the time spent in the
    /// background off the countdowns that are running.
    /// </summary>
    DateTime preTime;

    /// <summary>
    /// The listener is added in Awake and removed in OnDestroy, so it stays registered while the
    /// panel is disabled.
    /// </summary>
    void Awake()
    {
        ani = GetComponent<Animator>();
        EventManager.Instance.AddListener<GetCoinRewardDone>(OnGetDone);
    }

    private void OnEnable()
    {
        // Clearing the flag lets the panel show again; ClickOffPanelGift and SetFalse set it to
        // animate the panel away.
        ani.SetBool(ConstanceTag.ANI_IS_UP, false);
        // With no invites left, the button is disabled and the cooldown flag is cleared in memory
        // and in PlayerPrefs, so no countdown runs.
        if (GameManager.Instance.numberInvite == 0)
        {
            btnInvited.transition = Selectable.Transition.ColorTint;
            btnInvited.interactable = false;
            txtInviteFriend.text = "+" + ConstanceTag.free_coin;
            imgCoinInvite.SetActive(true);
            GameManager.Instance.inviteNext = 0;
            PlayerPrefs.SetInt("TimesInvite", 0);
        }
        if (GameManager.Instance.numberWatchVideo == 0)
        {
            WatchVideo.transition = Selectable.Transition.ColorTint;
            WatchVideo.interactable = false;
            txtWatchVideo.text = "+" + ConstanceTag.free_watch;
            imgCoin.SetActive(true);
            GameManager.Instance.watchAdsNext = 0;
            PlayerPrefs.SetInt("checkWatch", 0);
        }
        #region watch video
        // With no cooldown pending, the countdown is primed with a full period for the next claim.
        if (GameManager.Instance.watchAdsNext == 0)
        {
            restTime = ConstanceTag.TIME_WATCH_ADS_REWARD;
            txtWatchVideo.text = "+" + ConstanceTag.free_watch;
            imgCoin.SetActive(true);
        }
        else
        {
            // Remaining time is the saved remainder minus the time since OnDisable: 300 s saved
            // and 120 s away leaves 180 s.
            restTime = PlayerPrefs.GetFloat("TimeWatchAds");
            imgCoin.SetActive(false);
            long timeNow = DateTime.Now.Ticks;
            // The tick stamp is the one OnDisable wrote when the panel was last closed.
            long timeOld = long.Parse(PlayerPrefs.GetString("timeSaveAds"));
            TimeSpan t = TimeSpan.FromTicks(timeNow - timeOld);
            float timeTotal = (float)t.TotalSeconds;
            restTime = restTime - timeTotal;
            if (restTime <= 0)
            {
                txtWatchVideo.text = "+" + ConstanceTag.free_watch;
                imgCoin.SetActive(true);
                GameManager.Instance.watchAdsNext = 0;
                PlayerPrefs.SetInt("checkWatch", 0);
            }
        }
        #endregion
        // Each enable starts a new 20-second auto-close.
        StartCoroutine(SetFalse());
        numberInvite.text = GameManager.Instance.numberInvite.ToString();
        numberWatchVideo.text = GameManager.Instance.numberWatchVideo.ToString();
        #region invite
        if (GameManager.Instance.inviteNext == 0)
        {
            txtInviteFriend.text = "+" + ConstanceTag.free_coin;
            imgCoinInvite.SetActive(true);
            restTimeInvite = 21600;
        }
        else
        {
            restTimeInvite = PlayerPrefs.GetFloat("TimeDownInvite");
            imgCoinInvite.SetActive(false);
            long timeNow = DateTime.Now.Ticks;
            long timeOld = long.Parse(PlayerPrefs.GetString("InviteTIme"));
            TimeSpan t = TimeSpan.FromTicks(timeNow - timeOld);
            float timeTotal = (float)t.TotalSeconds;
            // For example, 21600 s saved and 3600 s away leave 18000 s, which displays as 5:0:0.
            restTimeInvite = restTimeInvite - timeTotal;
            if (restTimeInvite <= 0)
            {
                restTimeInvite = 21600;
                txtInviteFriend.text = "+" + ConstanceTag.free_coin;
                imgCoinInvite.SetActive(true);
                GameManager.Instance.inviteNext = 0;
                PlayerPrefs.SetInt("TimesInvite", 0);
            }
        }
        #endregion
    }
    /// <summary>
    /// Both tick stamps are written on every close, and the saved remainder is never zero or
    /// negative: an expired countdown is stored as a full period.
    /// </summary>
    private void OnDisable()
    {
        PlayerPrefs.SetString("timeSaveAds", DateTime.Now.Ticks.ToString());
        PlayerPrefs.SetString("InviteTIme", DateTime.Now.Ticks.ToString());
        if (restTime > 0)
        {
            PlayerPrefs.SetFloat("TimeWatchAds", restTime);
        }
        else
        {
            PlayerPrefs.SetFloat("TimeWatchAds", ConstanceTag.TIME_WATCH_ADS_REWARD);
        }
        if (restTimeInvite > 0)
        {
            PlayerPrefs.SetFloat("TimeDownInvite", restTimeInvite);
        }
        else
        {
            PlayerPrefs.SetFloat("TimeDownInvite", 21600);
        }
    }

    // Update is called once per frame
    void Update()
    {
        #region watch video
        // Ad readiness is checked every frame, so a video that loads while the panel is open
        // enables the button.
        isCheckReward = Singleton<RewardedAdsManager>.Instance.IsAdsRewardedToShow();
        // The video button is enabled only when uses remain, an ad is ready and no cooldown is
        // running.
        if (GameManager.Instance.numberWatchVideo != 0 && isCheckReward && GameManager.Instance.watchAdsNext == 0)
        {
            if (!WatchVideo.interactable)
            {
                WatchVideo.interactable = true;
                WatchVideo.transition = Selectable.Transition.Animation;
            }
        }
        else if (GameManager.Instance.numberWatchVideo != 0)
        {
            // Uses remain but the ad is not ready or the cooldown is running, so the button is
            // disabled and any cooldown ticks down.
            if (WatchVideo.interactable)
            {
                WatchVideo.interactable = false;
                WatchVideo.transition = Selectable.Transition.ColorTint;
            }
            if (GameManager.Instance.watchAdsNext == 1)
            {
                if (imgCoin.activeInHierarchy)
                {
                    imgCoin.SetActive(false);
                }
                restTime -= Time.deltaTime;
                // Hours are computed but only minutes and seconds are shown, unpadded: 125.4 s
                // gives 0, 2 and 5, so the label reads "2:5".
                int hr = (int)(restTime / 3600);
                int min = (int)((restTime - hr * 3600) / 60);
                int sec = (int)(restTime - hr * 3600 - min * 60);
                txtWatchVideo.text = min.ToString() + ":" + sec.ToString();
                if (restTime <= 0)
                {
                    // On expiry the timer is refilled for the next cooldown and the flag is
                    // cleared, which re-enables the button on a later frame once an ad is ready.
                    restTime = ConstanceTag.TIME_WATCH_ADS_REWARD;
                    GameManager.Instance.watchAdsNext = 0;
                    txtWatchVideo.text = "+" + ConstanceTag.free_watch;
                    imgCoin.SetActive(true);
                    PlayerPrefs.SetInt("checkWatch", 0);
                }
            }
        }
        #endregion
        #region invite friend
        // The invite cooldown runs only while uses remain; the button stays disabled until it
        // ends.
        if (GameManager.Instance.inviteNext == 1 && GameManager.Instance.numberInvite != 0)
        {
            if (btnInvited.interactable)
            {
                btnInvited.interactable = false;
                btnInvited.transition = Selectable.Transition.ColorTint;
            }
            if (imgCoinInvite.activeInHierarchy)
            {
                imgCoinInvite.SetActive(false);
            }
            restTimeInvite -= Time.deltaTime;
            int hr = (int)(restTimeInvite / 3600);
            int min = (int)((restTimeInvite - hr * 3600) / 60);
            int sec = (int)(restTimeInvite - hr * 3600 - min * 60);
            // For example, 3725 s gives hr 1, min 2 and sec 5, shown as "1:2:5".
            txtInviteFriend.text = hr.ToString() + ":" + min.ToString() + ":" + sec.ToString();
            if (restTimeInvite <= 0)
            {
                restTimeInvite = 21600;
                txtInviteFriend.text = "+" + ConstanceTag.free_coin;
                imgCoinInvite.SetActive(true);
                GameManager.Instance.inviteNext = 0;
                PlayerPrefs.SetInt("TimesInvite", 0);
            }
        }
        else if (!btnInvited.interactable)
        {
            // With no cooldown running, the button comes back only if invites remain, but the
            // reward label and icon are restored either way.
            if (GameManager.Instance.numberInvite != 0)
            {
                btnInvited.interactable = true;
                btnInvited.transition = Selectable.Transition.Animation;
            }
            txtInviteFriend.text = "+" + ConstanceTag.free_coin;
            imgCoinInvite.SetActive(true);
        }
        #endregion
    }

    /// <summary>
    /// The panel is hidden and the button disabled before the video is requested, and
    /// typeCallBackVideo is set first so it is in place when ShowRewardBasedVideo runs.
    /// </summary>
    public void BtnWatchVideo()
    {
        this.gameObject.SetActive(false);
        WatchVideo.interactable = false;
        WatchVideo.transition = Selectable.Transition.ColorTint;
        GameManager.Instance.typeCallBackVideo = 3;
        Singleton<RewardedAdsManager>.Instance.ShowRewardBasedVideo();
    }
    public void BtnInviteFriends()
    {
        // typeInvite 3 tells FBHolder that ten invited friends pay 2000 coins; typePanel 8 is the
        // invite list over this panel.
        GameManager.Instance.typeInvite = 3;
        GameManager.Instance.typePanel = 8;
        FBHolder.instance.GetListInviteRandom();
    }
    public void ClickOffPanelGift()
    {
        ani.SetBool(ConstanceTag.ANI_IS_UP, true);
    }
    public void SetFalsePanel()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// After 20 seconds the panel animates away, and typePanel goes to 1 unless BtnInviteFriends
    /// set it to 8.
    /// </summary>
    IEnumerator SetFalse()
    {
        yield return new WaitForSeconds(20);
        ani.SetBool(ConstanceTag.ANI_IS_UP, true);
        if (GameManager.Instance.typePanel != 8)
        {
            GameManager.Instance.typePanel = 1;
        }
    }
    /// <summary>
    /// Runs after a reward is granted: the counts are redrawn, and a button is disabled once its
    /// uses reach zero.
    /// </summary>
    private void OnGetDone(GetCoinRewardDone data)
    {
        numberInvite.text = GameManager.Instance.numberInvite.ToString();
        numberWatchVideo.text = GameManager.Instance.numberWatchVideo.ToString();
        if (GameManager.Instance.numberInvite == 0)
        {
            btnInvited.transition = Selectable.Transition.ColorTint;
            btnInvited.interactable = false;
        }
        if (GameManager.Instance.numberWatchVideo == 0)
        {
            WatchVideo.transition = Selectable.Transition.ColorTint;
            WatchVideo.interactable = false;
        }
    }
    private void OnDestroy()
    {
        EventManager.Instance.RemoveListener<GetCoinRewardDone>(OnGetDone);
    }

    private void OnApplicationFocus(bool hasFocus)
    {
    }

    /// <summary>
    /// preTime stays DateTime.MinValue until the first pause, so a resume with no recorded pause
    /// changes nothing. After a pause of 90 s, each running countdown loses 90 s.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            preTime = DateTime.Now;
        }
        else if (preTime != DateTime.MinValue)
        {
            double second = (DateTime.Now - preTime).TotalSeconds;
            if (GameManager.Instance.watchAdsNext == 1)
            {
                restTime -= (float)second;
            }
            if (GameManager.Instance.inviteNext == 1)
            {
                restTimeInvite -= (float)second;
            }
        }
    }
}
