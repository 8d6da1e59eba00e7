using UnityEngine;

/// <summary>
/// The player's profile: each value is kept in PlayerPrefs under the ConstanceTag key that names it.
/// HelperScript reads a value with an explicit cast to int or string and writes it with Set.
/// </summary>
public class ProfileManager
{
    public static ProfileManager settingProfile = new ProfileManager();

    public SavedValue totalMoneyGame = new SavedValue(ConstanceTag.MoneyGame);
    public SavedValue highScore = new SavedValue(ConstanceTag.ScoreGame);
    public SavedValue typeCharacter = new SavedValue(ConstanceTag.TypeCharacter, ConstanceTag.IRON_PAN);
    public SavedValue PriceCombo1Skin = new SavedValue(ConstanceTag.PRICE_COMBO_1_SKIN);
    public SavedValue PriceCombo3Skin = new SavedValue(ConstanceTag.PRICE_COMBO_3_SKIN);
    public SavedValue PriceSale = new SavedValue(ConstanceTag.PRICE_SALE_OFF);
    /// <summary>
    /// Unlock slots, indexed by character id minus 2: 1 once the character is the player's.
    /// </summary>
    public SavedValue[] listCharacter =
    {
        new SavedValue("listCharacter0"),
        new SavedValue("listCharacter1"),
        new SavedValue("listCharacter2"),
        new SavedValue("listCharacter3"),
        new SavedValue("listCharacter4")
    };
    public SavedValue StringDateTimeJoinGame = new SavedValue(ConstanceTag.TIME_DAILY_GIFT);
    public SavedValue NumberJoinGameConsecutive = new SavedValue(ConstanceTag.NUMBER_JOIN_GAME);
    public SavedValue NumberPowerUpDailyGift = new SavedValue(ConstanceTag.NUMBER_POWERUP_DAILY);
}

/// <summary>
/// One saved value, read as an int (defaultValue when unset) or as a string (empty when unset).
/// </summary>
public class SavedValue
{
    private string key;
    private int defaultValue;

    public SavedValue(string key, int defaultValue = 0)
    {
        this.key = key;
        this.defaultValue = defaultValue;
    }

    public void Set(int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public void Set(string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    public static explicit operator int(SavedValue value)
    {
        return PlayerPrefs.GetInt(value.key, value.defaultValue);
    }

    public static explicit operator string(SavedValue value)
    {
        return PlayerPrefs.GetString(value.key, string.Empty);
    }
}
