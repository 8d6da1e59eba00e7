/*
 * Keeps a single dialog controller alive, shows or hides a text dialog while mirroring its state
 * in GameManager.isEnableDialog, and shows a loading panel that hides itself after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogController : MonoBehaviour
{
    public static DialogController Instance;
    public GameObject Dialog;
    public GameObject baseDialog;
    public GameObject panelLoad;

    void Awake()
    {
        // A later copy destroys its own GameObject at once, so only the first one keeps Instance.
        if (Instance)
        {
            DestroyImmediate(this.gameObject);
            return;
        }
        Instance = this;
    }

    public void ShowDialog(string text)
    {
        baseDialog.SetActive(true);
        GameManager.Instance.isEnableDialog = true;
        Dialog.GetComponent<Text>().text = text;
    }
    public void Back()
    {
        baseDialog.SetActive(false);
        GameManager.Instance.isEnableDialog = false;
    }

    public void EnablePanelLoad(float time)
    {
        panelLoad.SetActive(true);
        StartCoroutine(DisablePanelLoad(time));
    }

    IEnumerator DisablePanelLoad(float time)
    {
        yield return new WaitForSeconds(time);
        panelLoad.SetActive(false);
    }
}
