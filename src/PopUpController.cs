/*
 * Holds the rate popup, which ShowPopUpRate shows; Instance is whichever Awake ran last.
 */
using UnityEngine;

public class PopUpController : MonoBehaviour
{
    public static PopUpController Instance;
    public GameObject popUpRate;

    void Awake()
    {
        Instance = this;
    }

    public void ShowPopUpRate()
    {
        popUpRate.SetActive(true);
    }
}
