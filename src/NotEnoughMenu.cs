/*
 * Buttons for the not-enough-coins prompt: Yes swaps the prompt for the coin shop, No closes the
 * prompt, and ClosePanelShop closes the shop.
 */
using UnityEngine;

public class NotEnoughMenu : MonoBehaviour
{
    public GameObject panelNot, panelShopCoin;

    public void Yes()
    {
        panelShopCoin.SetActive(true);
        panelNot.SetActive(false);
    }

    public void No()
    {
        panelNot.SetActive(false);
    }

    public void ClosePanelShop()
    {
        panelShopCoin.SetActive(false);
    }
}
