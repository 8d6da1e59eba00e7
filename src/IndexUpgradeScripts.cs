/*
 * Shows the saved upgrade level of one power-up, chosen by type, as a row of markers. On each
 * enable it reads the level from PlayerPrefs under that power-up's name in
 * PowerUpScripts.NamePowerUp and activates the first level-1 objects in indexUpgrade. Every case
 * runs the same steps: a level of 7 is treated as 6, and a level below 2 activates nothing.
 * Markers are only switched on here, never off.
 */
using UnityEngine;

public class IndexUpgradeScripts : MonoBehaviour
{
    /// <summary>
    /// The order here differs from PowerUpScripts.PowerUp, but each case names its PowerUp member
    /// explicitly, so the order does not matter.
    /// </summary>
    public enum typePowerUp
    {
        tang_toc,
        x2_score,
        x2_coin,
        shield,
        dong_bang,
        khong_lo,
        lua,
        nam_cham
    }
    public GameObject[] indexUpgrade;
    public typePowerUp type;
    /// <summary>
    /// Level read for the current power-up; it sets how many markers are lit.
    /// </summary>
    int index;
    /// <summary>
    /// Reading on every enable lets upgrades bought since the panel was last shown appear.
    /// </summary>
    private void OnEnable()
    {
        UpgradePowerUp();
    }
    void UpgradePowerUp()
    {
        switch (type)
        {
            case typePowerUp.tang_toc:
                // PlayerPrefs.GetInt returns 0 for a missing key, so a power-up that was never
                // saved shows no markers.
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.Tang_Toc]);
                // Levels 6 and 7 both light five markers, so indexUpgrade needs at least five
                // entries.
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    // Level n lights markers 0 through n-2: level 4 runs i = 0, 1 and 2, lighting
                    // three.
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);
                    }
                }
                break;
            // This and the remaining cases repeat the tang_toc steps, each with its own name key;
            // x2_score reads PowerUp.x2.
            case typePowerUp.dong_bang:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.Dong_bang]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);
                    }
                } break;
            case typePowerUp.khong_lo:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.HoaKhongLo]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);
                    }
                } break;
            case typePowerUp.lua:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.FireShieldAppear]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);
                    }
                } break;
            case typePowerUp.nam_cham:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.Super_Mag]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);
                    }
                } break;
            case typePowerUp.shield:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.ShieldAppear]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);
                    }
                } break;
            case typePowerUp.x2_coin:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.X2_Coins]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);
                    }
                } break;
            case typePowerUp.x2_score:
                index = PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.x2]);
                if (index == 7)
                {
                    index = 6;
                }
                if (index >= 2)
                {
                    for (int i = 0; i < index - 1; i++)
                    {
                        indexUpgrade[i].SetActive(true);
                    }
                } break;
        }
    }
}
