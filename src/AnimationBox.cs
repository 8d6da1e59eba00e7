/*
 * Shows the daily gift box. On start it decides whether the opened box will show a coin amount or
 * a power-up, using the consecutive-join count and the flags that the daily roll left in
 * GameManager. HideBoxGiftClose later swaps the closed box for the open one it chose.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimationBox : MonoBehaviour
{
    public GameObject ObjBoxClose;
    public GameObject ObjBoxOpenItem;
    public Image imgItemPowerUp;
    public GameObject ObjBoxOpenCoin;
    public Text txtNumberCoin;
    public GameObject btnShareFb;
    public GameObject btnClose;
    public Sprite[] spritePowerUp;
    /// <summary>
    /// True when the opened box shows coins and false when it shows a power-up; set in Start and
    /// read by HideBoxGiftClose.
    /// </summary>
    private bool isGiftCoin;

    private void Start()
    {
        switch (GameManager.Instance.numberJoinGameConsecutive)
        {
            case 1:
                txtNumberCoin.text = "+"+ GameManager.Instance.numberCoinReciveDaily.ToString();
                isGiftCoin = true;
                break;
            case 2:
                txtNumberCoin.text = "+" + GameManager.Instance.numberCoinReciveDaily.ToString();
                isGiftCoin = true;
                GameManager.Instance.isShowCoin = true;
                break;
            // From the third consecutive day on, the roll may have given either coins or a
            // power-up, and isShowCoin records which one.
            default:
                if (GameManager.Instance.isShowCoin)
                {
                    isGiftCoin = true;
                    txtNumberCoin.text = "+" + GameManager.Instance.numberCoinReciveDaily.ToString();
                }
                else
                {
                    isGiftCoin = false;
                    LoadIndex(GameManager.Instance.typePowerUpDaily);
                }
                break;
        }
    }
    /// <summary>
    /// Power-up types are 1-based (1 to 8 from the daily roll), so type 1 uses spritePowerUp[0] and
    /// the array needs one sprite per type; the type is also saved under "PowerUpDaily".
    /// </summary>
    private void LoadIndex(int index)
    {
        PlayerPrefs.SetInt("PowerUpDaily", index);
        imgItemPowerUp.sprite = spritePowerUp[index - 1];
        imgItemPowerUp.SetNativeSize();
    }

    /// <summary>
    /// Reveals the open box chosen in Start along with the share and close buttons, then hides the
    /// closed box.
    /// </summary>
    public  void HideBoxGiftClose()
    {
        if (isGiftCoin)
        {
            ObjBoxOpenCoin.SetActive(true);
        }
        else
        {
            ObjBoxOpenItem.SetActive(true);
        }       
        btnShareFb.SetActive(true);
        btnClose.SetActive(true);
        ObjBoxClose.SetActive(false);
    }
}
