using Sample;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Enables the sale panel's ad button only while a rewarded ad is ready.
/// </summary>
public class PanneSaleScript : MonoBehaviour
{
    public Button buttonWatchAds;
    bool isCheckReward;
    // Update is called once per frame
    void Update()
    {
        // Readiness is sampled every frame, so the button follows a video that loads or goes.
        isCheckReward = Singleton<RewardedAdsManager>.Instance.IsAdsRewardedToShow();
        if (isCheckReward)
        {
            // The interactable and transition pair is changed only on a state change, not every
            // frame.
            if (!buttonWatchAds.interactable)
            {
                buttonWatchAds.interactable = true;
                buttonWatchAds.transition = Selectable.Transition.Animation;
            }
        }
        else if (buttonWatchAds.interactable)
        {
            buttonWatchAds.interactable = false;
            buttonWatchAds.transition = Selectable.Transition.ColorTint;
        }
    }
}
