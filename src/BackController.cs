/*
 * Handles the Escape (back) key on the menu screens. Each frame, Update lets the key through only
 * when no dialog or share panel is open and neither the more-games manager nor the ads manager
 * claims the press. BackControl then reads GameManager.Instance.typePanel, closes the panel that
 * number stands for, and writes the number of the screen beneath it. typePanel therefore acts as
 * shared navigation state, and it must match the panel actually on screen for a back press to
 * close the right one.
 */
using UnityEngine;
using ALLATRO.Sdk.Services.Manager;

public class BackController : MonoBehaviour
{
    public GameObject panelExit;
    public GameObject panelSuper;
    public GameObject panelCombo1;
    public GameObject panelCombo3;
    public GameObject panelNotMoney;
    public GameObject panelShopCoin;
    public GameObject panelDailyShow;
    public GameObject panelDailyOpen;

    void Update()
    {
        // Because && short-circuits, the OnBack calls run only on frames where Escape went down
        // with no dialog or share panel open. A true result from either one skips the menu's own
        // handling.
        if (!GameManager.Instance.isEnableDialog &&
            !GameManager.Instance.isEnablePannelShare &&
            Input.GetKeyDown(KeyCode.Escape) &&
            !SdkManager.Instance.MoreGamesManager.OnBack() &&
            !SdkManager.Instance.AdsManager.OnBack())
        {
            BackControl();
        }
    }
    void BackControl()
    {
        switch (GameManager.Instance.typePanel)
        {
            case 1:
                // On the main screen, the first back press shows the exit panel and a second press
                // while it is visible quits.
                if (!panelExit.activeInHierarchy)
                    panelExit.SetActive(true);
                else
                    Application.Quit();
                break;
            case 2:
                AppearOrDisObj.Instance.DisableShop();
                GameManager.Instance.typePanel = 1;
                AppearOrDisObj.Instance.EnableLeaderBoard();
                break;
            case 3:
                GameManager.Instance.typePanel = 1;
                AppearOrDisObj.Instance.DisableSetting();
                break;
            case 4:
                GameManager.Instance.typePanel = 3;
                AppearOrDisObj.Instance.DisableTut();
                break;
            case 5:
                AppearOrDisObj.Instance.DisablePopUpSale();
                GameManager.Instance.typePanel = 2;
                BuyCharacterScript.Instance.NoThank(BuyCharacterScript.Instance.idCharacter);
                break;
            case 6:
                AppearOrDisObj.Instance.DisableMoreGame();
                GameManager.Instance.typePanel = 1;
                break;
            case 7:
                AppearOrDisObj.Instance.DisableSpuerGift();
                GameManager.Instance.typePanel = 1;
                break;
            case 8:
                EventManager.Instance.TriggerEvent(new EventDisTickAll());
                AppearOrDisObj.Instance.DisableInvite();
                // Returns to state 7 when the super panel is still active underneath the invite
                // panel, otherwise to the main state 1.
                if (panelSuper.activeInHierarchy)
                    GameManager.Instance.typePanel = 7;
                else
                    GameManager.Instance.typePanel = 1;
                break;
            case 9:
                // The two checks are independent and each hides the parent container. If neither
                // combo panel is active, nothing closes and typePanel stays 9.
                if (panelCombo1.activeInHierarchy)
                {
                    GameManager.Instance.typePanel = 1;
                    panelCombo1.transform.parent.gameObject.SetActive(false);
                }
                if (panelCombo3.activeInHierarchy)
                {
                    GameManager.Instance.typePanel = 1;
                    panelCombo3.transform.parent.gameObject.SetActive(false);
                }
                break;
            case 10:
                // Coin shop (11) steps back to not-enough-money (10), which steps back to the
                // combo state (9), so three presses unwind 11 to 10 to 9 to 1.
                panelNotMoney.SetActive(false);
                GameManager.Instance.typePanel = 9;
                break;
            case 11:
                panelShopCoin.SetActive(false);
                GameManager.Instance.typePanel = 10;
                break;
            case 12:
                EventManager.Instance.TriggerEvent(new EventDisTickAll());
                AppearOrDisObj.Instance.DisableInvite();
                GameManager.Instance.typePanel = 5;
                break;
            case 13:
                // Closing the daily show panel opens the daily open panel as state 14, and the
                // next back press closes that and returns to 1.
                panelDailyShow.SetActive(false);
                panelDailyOpen.SetActive(true);
                GameManager.Instance.typePanel = 14;
                break;

            case 14:
                panelDailyOpen.SetActive(false);
                GameManager.Instance.typePanel = 1;
                break;
        }

    }
}
