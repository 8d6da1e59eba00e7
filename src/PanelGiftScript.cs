/*
 * Each time the panel is enabled, it checks the distance and coin milestones against their stored
 * thresholds. For each one passed, it pays out the matching coin reward, then doubles both the
 * threshold and the reward and saves them to PlayerPrefs. It then broadcasts the new money total
 * through the event manager and hides itself and the gift button after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelGiftScript : MonoBehaviour
{
    public Text txt_recive_coin;

    public Text txt_gift_pass;

    public GameObject btnGift;

	void OnEnable () {

        // The check is strictly greater, so reaching the threshold exactly earns nothing. Example:
        // a threshold of 500 with a reward of 100 pays 100 now, then becomes 1000 and 200.
        if (GameManager.Instance.TotalMet > GameManager.Instance.TotalMetPass)
        {
            txt_gift_pass.text = GameManager.Instance.TotalMetPass.ToString() + " met";
            txt_recive_coin.text = "+ " + GameManager.Instance.ReciveCoinMetPass.ToString();
            GameManager.Instance.MoneyGame += GameManager.Instance.ReciveCoinMetPass;
            HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
            GameManager.Instance.TotalMetPass *=2;
            PlayerPrefs.SetInt("totalMetPass", GameManager.Instance.TotalMetPass);
            GameManager.Instance.ReciveCoinMetPass *= 2;
            PlayerPrefs.SetInt("ReciveMetPass", GameManager.Instance.ReciveCoinMetPass);
        }

        // If both milestones are passed, this block overwrites the distance texts, though both
        // rewards are paid.
        if (GameManager.Instance.TotalCoin > GameManager.Instance.TotalCoinPass)
        {
            txt_gift_pass.text = GameManager.Instance.TotalCoinPass.ToString() + " coin";
            txt_recive_coin.text = "+ " + GameManager.Instance.ReciveCoinPassCoin.ToString();
            GameManager.Instance.MoneyGame += GameManager.Instance.ReciveCoinPassCoin;
            HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
            GameManager.Instance.TotalCoinPass *= 2;
            PlayerPrefs.SetInt("totalCoinPass", GameManager.Instance.TotalCoinPass);
            GameManager.Instance.ReciveCoinPassCoin *= 2;
            PlayerPrefs.SetInt("ReciveCoinPass", GameManager.Instance.ReciveCoinPassCoin);
        }
        // The pool may hand back null, so a fresh event is built instead.
        EventSubCoin eventSubCoin = PandaController.SubCoinPool.New();
        if (eventSubCoin == null)
        eventSubCoin = new EventSubCoin();
        eventSubCoin.ReciveCoins(GameManager.Instance.MoneyGame);
        EventManager.Instance.TriggerEvent(eventSubCoin);
        StartCoroutine(DisablePanel());
	}
	
	IEnumerator DisablePanel(){
	    yield return new WaitForSeconds(3f);
	    btnGift.SetActive(false);
	    gameObject.SetActive(false);
	}
}
