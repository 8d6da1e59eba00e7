/*
 * Drives the daily gift flow. On start it either shows the closed gift panel, clearing the
 * one-shot GameManager flag, or fires EventSetPanel. Opening the gift swaps to the opened panel,
 * and the share-done event closes it. GameManager.typePanel records the current panel as 13, 14 or
 * 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIDailyGift : MonoBehaviour {

    public GameObject PanelDailyGift;
    public GameObject PanelDailyGiftOpen;
    public GameObject objImgShare;
    public GameObject panelPet;
    private bool isSetGift = false;

    void Start () {
        // Paired with the removal in OnDestroy, so the handler is not called after this object is
        // gone.
        EventManager.Instance.AddListener<EventShareDailyDone>(OnEventShareDailyDone);
        SetDailyGift();
    }

    private void OnDestroy()   {
        EventManager.Instance.RemoveListener<EventShareDailyDone>(OnEventShareDailyDone);
    }

    private void SetDailyGift() {
        if(GameManager.Instance.isShowDailyGift) {
            PanelDailyGift.SetActive(true);
            // Cleared here so the gift shows only once until something sets the flag again.
            GameManager.Instance.isShowDailyGift = false;
            isSetGift = true;
            GameManager.Instance.typePanel = 13;
            com.miralio.sdkminigame.SDKManager.instance.LogScreenGoogleAnalytics("Show Daily Gift");
        } else {
            EventManager.Instance.TriggerEvent(new EventSetPanel());
        }
    }

    public void OpenBoxGift() {
        PanelDailyGift.SetActive(false);
        PanelDailyGiftOpen.SetActive(true);
        GameManager.Instance.typePanel = 14;
        com.miralio.sdkminigame.SDKManager.instance.LogEventClick("Open Gift Daily");
    }

    public void ShareImageFacebook() {
        // Marks the pending callback as this share before the screenshot is taken.
        GameManager.Instance.typeEventCallBack = 5;
        objImgShare.SetActive(true);
        FBHolder.instance.TakeScreen();
        StartCoroutine(HideImgShareGame());
    }

    IEnumerator HideImgShareGame() {
        // The share image stays visible for one second after TakeScreen is called.
        yield return new WaitForSeconds(1f);
        objImgShare.SetActive(false);
    }

    public void ClosePanelDailyGift() {
        PanelDailyGiftOpen.SetActive(false);
        GameManager.Instance.typePanel = 1;
    }

    private void OnEventShareDailyDone(EventShareDailyDone data) {
        ClosePanelDailyGift();
    }
}
