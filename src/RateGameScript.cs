/*
 * The rate-the-game popup. When shown, it hides the native ad and dresses the panda in the current
 * character's skin. Its three buttons close the popup, record the choice under "rated" and log the
 * click.
 */
using UnityEngine;
using Spine.Unity;
using com.miralio.sdkminigame;

public class RateGameScript : MonoBehaviour
{
    public GameObject panda;

    private void OnEnable()
    {
        RewardedAdsManager.Instance.HideNativeAds();
        // Each character constant maps to one skin name, and any other value keeps the existing
        // initialSkinName. Initialize(true) rebuilds the skeleton so the chosen skin appears.
        switch (GameManager.Instance.TypeCharacter)
        {
            case ConstanceTag.IRON_PAN:
                panda.GetComponent<SkeletonAnimation>().initialSkinName = "panda1";
                break;
            case ConstanceTag.DED_PAN:
                panda.GetComponent<SkeletonAnimation>().initialSkinName = "panda3";
                break;
            case ConstanceTag.GREEN_PAN:
                panda.GetComponent<SkeletonAnimation>().initialSkinName = "panda4";
                break;
            case ConstanceTag.SUPER_PAN:
                panda.GetComponent<SkeletonAnimation>().initialSkinName = "panda2";
                break;
            case ConstanceTag.BAT_PAN:
                panda.GetComponent<SkeletonAnimation>().initialSkinName = "panda5";
                break;
        }
        panda.GetComponent<SkeletonAnimation>().Initialize(true);
    }
    public void Rate()
    {
        // Rating stores 2 under "rated", while declining adds one to the stored value, so two
        // refusals from 0 also reach 2.
        PlayerPrefs.SetInt("rated", 2);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.speedypanda");
        this.gameObject.SetActive(false);
        SDKManager.instance.LogEventClick("Click Rate Now");
    }

    public void Nothank()
    {
        int num = PlayerPrefs.GetInt("rated");
        
        num = num + 1;
        PlayerPrefs.SetInt("rated",num);
        this.gameObject.SetActive(false);
        SDKManager.instance.LogEventClick("Click No Rate");
    }

    public void RemindLater()
    {
        // Putting it off leaves "rated" unchanged.
        this.gameObject.SetActive(false);
        SDKManager.instance.LogEventClick("Click Rate Me Later");
    }
}
