/*
 * Each method toggles a single panel field set by the scene wiring. EnableLeaderBoard is the only
 * one that shows a panel; the rest hide theirs. A field left null makes its method throw
 * NullReferenceException.
 */
using UnityEngine;

/// <summary>
/// Shows and hides the menu's panels for the back key and the share and invite callbacks.
/// </summary>
public class AppearOrDisObj : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened instance wins.
    /// </summary>
    public static AppearOrDisObj Instance;

    public GameObject panelShop;
    public GameObject panelLeaderBoard;
    public GameObject panelSetting;
    public GameObject panelTut;
    public GameObject popUpSale;
    public GameObject panelMoreGame;
    public GameObject panelSuperGift;
    public GameObject panelInvite;

    void Awake()
    {
        Instance = this;
    }

    public void DisableShop()
    {
        panelShop.SetActive(false);
    }

    public void EnableLeaderBoard()
    {
        panelLeaderBoard.SetActive(true);
    }

    public void DisableSetting()
    {
        panelSetting.SetActive(false);
    }

    public void DisableTut()
    {
        panelTut.SetActive(false);
    }

    public void DisablePopUpSale()
    {
        popUpSale.SetActive(false);
    }

    public void DisableMoreGame()
    {
        panelMoreGame.SetActive(false);
    }

    public void DisableSpuerGift()
    {
        panelSuperGift.SetActive(false);
    }

    public void DisableInvite()
    {
        panelInvite.SetActive(false);
    }
}
