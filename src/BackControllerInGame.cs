/*
 * Handles the Escape (back) key during gameplay in the same way as the menu handler, but keyed on
 * GameManager.Instance.typePanel_InGame and checking only the ads manager before acting. Each case
 * closes or switches a panel and writes the next state. Some cases load the Menu or GamePlay scene
 * instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ALLATRO.Sdk.Services.Manager;

public class BackControllerInGame : MonoBehaviour
{
    public GameObject panelPause;
    public GameObject panelSaveMe;
    public GameObject panelGameOver;
    public GameObject panelTrialPlayer;
    public GameObject panelNotMoney;
    public GameObject panelShopCoin;
    void Update()
    {
        if (!GameManager.Instance.isEnableDialog &&
            !GameManager.Instance.isEnablePannelShare &&
            Input.GetKeyDown(KeyCode.Escape) &&
            !SdkManager.Instance.AdsManager.OnBack())
        {
            BackControlIngame();
        }

    }
    void BackControlIngame()
    {
        switch (GameManager.Instance.typePanel_InGame)
        {
            case 1:
                if (!panelPause.activeInHierarchy)
                {
                    panelPause.SetActive(true);
                    GameManager.Instance.isPauseGame = true;
                    // A timeScale of 0 freezes time-scaled updates while paused, and 1 restores
                    // normal speed when the pause panel is closed again.
                    Time.timeScale = 0;
                }
                else
                {
                    panelPause.SetActive(false);
                    GameManager.Instance.isPauseGame = false;
                    Time.timeScale = 1;
                }
                break;
            case 2:
                // Backing out of save-me moves to the game-over panel as state 3 and resets
                // SaveMeScript.indexSaveMe to 0.
                panelSaveMe.SetActive(false);
                panelGameOver.SetActive(true);
                GameManager.Instance.typePanel_InGame = 3;
                SaveMeScript.indexSaveMe = 0;
                break;
            case 3:
                GameManager.Instance.isCheckShowSale = true;
                // State 0 matches no case here, so back presses do nothing until something sets a
                // new state.
                GameManager.Instance.typePanel_InGame = 0;
                SceneFading.Instance.LoadLevel("Menu");
                break;
            case 4:
                // Restarts by reloading GamePlay with the character from HelperScript and returns
                // to the playing state 1.
                GameManager.Instance.TypeCharacter = HelperScript.GetTypeCharacter();
                SceneManager.LoadScene("GamePlay");
                GameManager.Instance.typePanel_InGame = 1;
                break;
            case 5:
                AppearOrDisObj.Instance.DisableSetting();
                GameManager.Instance.typePanel_InGame = 1;
                break;
                case 6:
                // Cases 6 and 7 close the money or coin panel and return to the trial panel (4)
                // when it is active, otherwise to save-me (2). Both set isContinus to true.
                if (panelTrialPlayer.activeSelf){
                    GameManager.Instance.typePanel_InGame = 4;
                }
                else
                {
                    GameManager.Instance.typePanel_InGame = 2;
                }
                panelNotMoney.SetActive(false);
                GameManager.Instance.isContinus = true;
                break;
            case 7:
                        if (panelTrialPlayer.activeSelf)
                {
                    GameManager.Instance.typePanel_InGame = 4;
                }
                else
                {
                    GameManager.Instance.typePanel_InGame = 2;
                }
                panelShopCoin.SetActive(false);
                GameManager.Instance.isContinus = true;
                break;
        }


    }
}
