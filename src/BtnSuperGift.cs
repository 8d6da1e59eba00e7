/*
 * Drives a gift button's badge. It sets an Animator bool "isFade" and a Text count from
 * GameManager's invite and watch-video counters, their wait values, and whether a rewarded ad is
 * ready. Awake sets the first fade state and subscribes to EventSetPanel. Start resets the invite
 * and video waits once enough time has passed since tick timestamps stored in PlayerPrefs. Update
 * then recomputes the fade and the count every frame, and OnSetPanel records in
 * GameManager.typePanel whether panelGift is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnSuperGift : MonoBehaviour
{
    private Animator ani;
    public Text numberText;
    public GameObject panelGift;
    /// <summary>
    /// Cached result of IsAdsRewardedToShow; Start sees the value read in Awake, and Update
    /// refreshes it.
    /// </summary>
    private bool isCheckReward=false;
    private bool isCheck=true;
    void Awake()
    {
        ani = GetComponent<Animator>();
        // Read here for the first fade, and again every frame in Update.
        isCheckReward=Singleton<RewardedAdsManager>.Instance.IsAdsRewardedToShow();
        // && binds tighter than ||, so this fades when numberInvite is non-zero on its own, or
        // when videos remain, watchAdsNext is 0 and an ad is ready.
        if (GameManager.Instance.numberInvite != 0 || GameManager.Instance.numberWatchVideo != 0 && GameManager.Instance.watchAdsNext == 0 &&isCheckReward)
        {
            ani.SetBool("isFade", true);
        }
        else
        {
            ani.SetBool("isFade", false);
        }
        // Paired with the RemoveListener in OnDestroy.
        EventManager.Instance.AddListener<EventSetPanel>(OnSetPanel);
    }
    void Start()
    {
        if (GameManager.Instance.isCheckInvite && GameManager.Instance.numberInvite != 0)
        {
            long now = System.DateTime.Now.Ticks;
            var inviteTicks = System.Int64.Parse(PlayerPrefs.GetString("invitecheck"));
            // Stored ticks are subtracted from now and converted to seconds.
            var elapsed = (float)System.TimeSpan.FromTicks(now - inviteTicks).TotalSeconds;
            // 21600 seconds is six hours.
            if (elapsed >= 21600)
            {
                GameManager.Instance.isCheckInvite = false;
                GameManager.Instance.inviteNext = 0;
                PlayerPrefs.SetInt("TimesInvite", 0);
                // The badge shows 2 when a video reward is also available right now, otherwise 1.
                if (GameManager.Instance.numberWatchVideo != 0 && GameManager.Instance.watchAdsNext == 0 && isCheckReward)
                {
                    numberText.text = "2";
                }
                else
                {
                    numberText.text = "1";
                }
            }
        }
        if (GameManager.Instance.isCheckWatchVideo && GameManager.Instance.numberWatchVideo != 0)
        {
            long now = System.DateTime.Now.Ticks;

            var videoTicks = System.Int64.Parse(PlayerPrefs.GetString("timeeeeeee"));

            var elapsed = (float)System.TimeSpan.FromTicks(now - videoTicks).TotalSeconds;
            // Same elapsed-seconds check as above, against ConstanceTag.TIME_WATCH_ADS_REWARD.
            if (elapsed >= ConstanceTag.TIME_WATCH_ADS_REWARD)
            {
                GameManager.Instance.watchAdsNext = 0;
                PlayerPrefs.SetInt("checkWatch", 0);
                // Counts the invite as available only if its own wait is also 0.
                if (GameManager.Instance.numberInvite != 0 && GameManager.Instance.inviteNext == 0)
                {
                    numberText.text = "2";
                }
                else
                {
                    numberText.text = "1";
                }
                GameManager.Instance.isCheckWatchVideo = false;
            }
        }
    }
    void Update()
    {
        isCheckReward=Singleton<RewardedAdsManager>.Instance.IsAdsRewardedToShow();
        // True when at least one source is ready; invite needs inviteNext 0, video needs
        // watchAdsNext 0 and a ready ad.
        if (GameManager.Instance.numberInvite != 0 && GameManager.Instance.inviteNext == 0 || GameManager.Instance.numberWatchVideo != 0 && GameManager.Instance.watchAdsNext == 0 &&isCheckReward)
        {
            ani.SetBool("isFade", true);

            numberText.text = (GameManager.Instance.numberInvite + GameManager.Instance.numberWatchVideo).ToString();
            // Both sources ready gives "2". Otherwise exactly one is, giving "1"; for example
            // invites left with inviteNext 0 but no ad ready shows 1.
            if (GameManager.Instance.numberInvite != 0 && GameManager.Instance.inviteNext == 0 && GameManager.Instance.numberWatchVideo != 0 && GameManager.Instance.watchAdsNext == 0 &&isCheckReward)
            {
                numberText.text = "2";
            }
            else
            {
                numberText.text = "1";
            }
        }
        else
        {
            ani.SetBool("isFade", false);
            // Update runs after Start each frame, so any text Start set is replaced here or above
            // on the first frame.
            numberText.text = "0";
        }
    }
    void OnSetPanel(EventSetPanel data)
    {
        // activeInHierarchy is false if any parent is inactive, even when panelGift itself is
        // active.
        if(panelGift.activeInHierarchy)
        {
            GameManager.Instance.typePanel=7;
        }
        else
        {
            GameManager.Instance.typePanel=1;
        }
    }
    void OnDestroy() 
    {
        EventManager.Instance.RemoveListener<EventSetPanel>(OnSetPanel);
    }
}
