using UnityEngine;

/// <summary>
/// The power-ups' upgrade levels, saved under NamePowerUp; a level runs from 1 to 7.
/// </summary>
public class PowerUpScripts : MonoBehaviour
{
    public enum PowerUp
    {
        ShieldAppear,
        Tang_Toc,
        FireShieldAppear,
        HoaKhongLo,
        x2,
        X2_Coins,
        Super_Mag,
        Dong_bang
    }

    /// <summary>
    /// The PlayerPrefs key of each power-up's level, in PowerUp's order.
    /// </summary>
    public static string[] NamePowerUp = { "LevelShield", "LevelTangToc", "LevelFire", "LevelHoaKhongLo", "LevelX2Score", "LevelX2Coin", "LevelNamCham", "LevelDongBang" };

    public static PowerUpScripts Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Inviting friends has paid for one level of power-up type; an unset level counts as 1.
    /// </summary>
    public void CallBackInviteFriends(int type)
    {
        int level = PlayerPrefs.GetInt(NamePowerUp[type], 1);
        if (level < 7)
        {
            PlayerPrefs.SetInt(NamePowerUp[type], level + 1);
        }
    }
}
