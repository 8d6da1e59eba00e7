/*
 * Seeds first-run defaults into PlayerPrefs: power-up prices, power-up durations and the meter and
 * coin milestone values. Each check treats a stored 0 as unset. It writes the default into the
 * matching GameManager singleton field, then saves it under the same key, so the in-memory value
 * and the saved value agree. Reading GameManager.Instance here may build the singleton first; its
 * field initializers read the old 0 from PlayerPrefs, and the assignment that follows replaces it.
 */
using com.miralio.sdkminigame;
using UnityEngine;

public class InitScript : MonoBehaviour
{
    /// <summary>
    /// Unity runs every Awake in a loaded scene before any Start, so Start methods see the seeded
    /// values; another script's Awake may still run first and read the old 0.
    /// </summary>
    void Awake()
    {
        // A price is seeded only when both its own key and the key PowerUpScripts.NamePowerUp
        // gives for that power-up read 0. With no save data, both are 0 and the price becomes
        // 1000; if only the second key holds a nonzero value, the price stays 0 in memory and in
        // PlayerPrefs.
        if (PlayerPrefs.GetInt(ConstanceTag.txt_tang_toc) == 0 && PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.Tang_Toc]) == 0)
        {
            GameManager.Instance.price_tang_toc = 1000;
            PlayerPrefs.SetInt(ConstanceTag.txt_tang_toc, GameManager.Instance.price_tang_toc);
        }
        if (PlayerPrefs.GetInt(ConstanceTag.txt_shield) == 0 && PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.ShieldAppear]) == 0)
        {
            GameManager.Instance.price_shield = 1000;
            PlayerPrefs.SetInt(ConstanceTag.txt_shield, GameManager.Instance.price_shield);
        }
        if (PlayerPrefs.GetInt(ConstanceTag.txt_fire) == 0 && PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.FireShieldAppear]) == 0)
        {
            GameManager.Instance.price_fire = 1000;
            PlayerPrefs.SetInt(ConstanceTag.txt_fire, GameManager.Instance.price_fire);
        }
        if (PlayerPrefs.GetInt(ConstanceTag.txt_hoa_khong_lo) == 0 && PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.HoaKhongLo]) == 0)
        {
            GameManager.Instance.price_hoa_khong_lo = 1000;
            PlayerPrefs.SetInt(ConstanceTag.txt_hoa_khong_lo, GameManager.Instance.price_hoa_khong_lo);
        }
        if (PlayerPrefs.GetInt(ConstanceTag.txt_x2_score) == 0 && PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.x2]) == 0)
        {
            GameManager.Instance.price_x2_score = 1000;
            PlayerPrefs.SetInt(ConstanceTag.txt_x2_score, GameManager.Instance.price_x2_score);
        }
        if (PlayerPrefs.GetInt(ConstanceTag.txt_x2_tien) == 0 && PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.X2_Coins]) == 0)
        {
            // This power-up starts at 2000 rather than 1000.
            GameManager.Instance.price_x2_tien = 2000;
            PlayerPrefs.SetInt(ConstanceTag.txt_x2_tien, GameManager.Instance.price_x2_tien);
        }
        if (PlayerPrefs.GetInt(ConstanceTag.txt_nam_cham) == 0 && PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.Super_Mag]) == 0)
        {
            GameManager.Instance.price_nam_cham = 1000;
            PlayerPrefs.SetInt(ConstanceTag.txt_nam_cham, GameManager.Instance.price_nam_cham);
        }
        if (PlayerPrefs.GetInt(ConstanceTag.txt_dong_bang) == 0 && PlayerPrefs.GetInt(PowerUpScripts.NamePowerUp[(int)PowerUpScripts.PowerUp.Dong_bang]) == 0)
        {
            GameManager.Instance.price_dong_bang = 1000;
            PlayerPrefs.SetInt(ConstanceTag.txt_dong_bang, GameManager.Instance.price_dong_bang);
        }
        // Durations need no second key; any duration stored as 0 is reset to 10 on every launch,
        // so a zero duration never persists.
        if (PlayerPrefs.GetFloat(ConstanceTag.time_tang_toc) == 0)
        {
            GameManager.Instance.timeSkinFast = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_tang_toc, GameManager.Instance.timeSkinFast);
        }
        if (PlayerPrefs.GetFloat(ConstanceTag.time_shield) == 0)
        {
            GameManager.Instance.timeSkinShield = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_shield, GameManager.Instance.timeSkinShield);
        }
        if (PlayerPrefs.GetFloat(ConstanceTag.time_fire) == 0)
        {
            GameManager.Instance.timeSkinFire = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_fire, GameManager.Instance.timeSkinFire);
        }
        if (PlayerPrefs.GetFloat(ConstanceTag.time_hoa_khong_lo) == 0)
        {
            GameManager.Instance.time_hoa_khong_lo = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_hoa_khong_lo, GameManager.Instance.time_hoa_khong_lo);
        }
        if (PlayerPrefs.GetFloat(ConstanceTag.time_x2_score) == 0)
        {
            GameManager.Instance.time_x2Score = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_x2_score, GameManager.Instance.time_x2Score);
        }
        if (PlayerPrefs.GetFloat(ConstanceTag.time_x2_tien) == 0)
        {
            GameManager.Instance.timex2_tien = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_x2_tien, GameManager.Instance.timex2_tien);
        }
        if (PlayerPrefs.GetFloat(ConstanceTag.time_nam_cham) == 0)
        {
            GameManager.Instance.timeSkinNamCham = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_nam_cham, GameManager.Instance.timeSkinNamCham);
        }
        if (PlayerPrefs.GetFloat(ConstanceTag.time_dong_bang) == 0)
        {
            GameManager.Instance.timeSkinIce = 10;
            PlayerPrefs.SetFloat(ConstanceTag.time_dong_bang, GameManager.Instance.timeSkinIce);
        }
        // Milestone values follow the same zero-means-unset rule: empty save data gets 10000 under
        // both total _Pass keys and 5000 (giftCoin) under both Recive keys.
        if (PlayerPrefs.GetInt(ConstanceTag.str_totalMet_Pass) == 0)
        {
            GameManager.Instance.TotalMetPass = ConstanceTag.totalMetPass_1;
            PlayerPrefs.SetInt(ConstanceTag.str_totalMet_Pass, GameManager.Instance.TotalMetPass);
        }
        if (PlayerPrefs.GetInt(ConstanceTag.str_totalCoin_Pass) == 0)
        {
            GameManager.Instance.TotalCoinPass = ConstanceTag.totalCoinPass_1;
            PlayerPrefs.SetInt(ConstanceTag.str_totalCoin_Pass, GameManager.Instance.TotalCoinPass);
        }
        if (PlayerPrefs.GetInt(ConstanceTag.str_ReciveMet_Pass) == 0)
        {
            GameManager.Instance.ReciveCoinMetPass= ConstanceTag.giftCoin;
            PlayerPrefs.SetInt(ConstanceTag.str_ReciveMet_Pass, GameManager.Instance.ReciveCoinMetPass);
        }
        if (PlayerPrefs.GetInt(ConstanceTag.str_ReciveCoin_Pass) == 0)
        {
            GameManager.Instance.ReciveCoinPassCoin = ConstanceTag.giftCoin;
            PlayerPrefs.SetInt(ConstanceTag.str_ReciveCoin_Pass, GameManager.Instance.ReciveCoinPassCoin);
        }
    }
}
