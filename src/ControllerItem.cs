/*
 * Shows upgrade markers: Start activates the first object, and each BtUpgrades call raises
 * numberCurrent by one, up to maxUpGades, then activates objects 0 through numberCurrent-1.
 */
using UnityEngine;

public class ControllerItem : MonoBehaviour
{
    public GameObject[] numberUpgades;
    public int numberCurrent;
    public int maxUpGades;

    void Start()
    {
        numberCurrent = 1;
        for (int i = 0; i < numberCurrent; i++)
        {
            numberUpgades[i].SetActive(true);
        }
    }

    public void BtUpgrades()
    {
        if (numberCurrent < maxUpGades)
        {
            numberCurrent++;
        }
        for (int i = 0; i < numberCurrent; i++)
        {
            numberUpgades[i].SetActive(true);
        }
    }
}
