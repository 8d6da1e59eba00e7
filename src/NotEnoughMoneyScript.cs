/*
 * Handles the not-enough-money prompt. Yes opens the coin shop when one is linked, and No closes
 * the prompt and sets isContinus; both record the next in-game panel in typePanel_InGame.
 */
using UnityEngine;

public class NotEnoughMoneyScript : MonoBehaviour
{
    public GameObject panelShopCoin;
    public GameObject panelTrial;
    public void Yes()
    {
        if (panelShopCoin != null)
        {
            panelShopCoin.SetActive(true);
        }
        this.gameObject.SetActive(false);
        GameManager.Instance.typePanel_InGame = 7;
    }

    public void No()
    {
        this.gameObject.SetActive(false);
        
        GameManager.Instance.isContinus = true;
        // Declining returns to panel 4 while the trial panel is open and to panel 2 otherwise.
        if (panelTrial.activeSelf)
        {
            GameManager.Instance.typePanel_InGame = 4;
        }
        else
        {
            GameManager.Instance.typePanel_InGame = 2;
        }
    }
}
