/*
 * Static getters and setters that read and write fields of ProfileManager.settingProfile, so
 * callers never touch the profile object directly. Each getter casts the stored field to int or
 * string, and each setter passes the new value to that field's Set method. The class holds no
 * state of its own, and no call order is required beyond settingProfile being assigned first.
 */
using UnityEngine;

public class HelperScript {
    //Save datas
    public static int getMoneyGame() {
        return (int)ProfileManager.settingProfile.totalMoneyGame;
    }
    public static void setMoneyGame(int money) {
        ProfileManager.settingProfile.totalMoneyGame.Set(money);
    }

    //Save HighScore
    public static int getHighScore() {
        return (int)ProfileManager.settingProfile.highScore;
    }
    public static void SetHighScore(int bestScore) {
        ProfileManager.settingProfile.highScore.Set(bestScore);
    }

    //Save Character
    public static int GetTypeCharacter() {
        return (int)ProfileManager.settingProfile.typeCharacter;
    }
    public static void SetTypeCharacter(int type) {
        ProfileManager.settingProfile.typeCharacter.Set(type);
    }

    //save Combo skin prices
    public static int GetPriceCombo1Skin() {
        return (int)ProfileManager.settingProfile.PriceCombo1Skin;
    }
    /// <summary>
    /// Writes PriceCombo1Skin, the same field GetPriceCombo1Skin reads, even though the name drops
    /// "Price".
    /// </summary>
    public static void SetCombo1Skin(int value) {
        ProfileManager.settingProfile.PriceCombo1Skin.Set(value);
    }
    public static int GetPriceCombo3Skin() {
        return (int)ProfileManager.settingProfile.PriceCombo3Skin;
    }
    public static void SetCombo3Skin(int value) {
        ProfileManager.settingProfile.PriceCombo3Skin.Set(value);
    }
    public static int GetPriceSale() {
        return (int)ProfileManager.settingProfile.PriceSale;
    }
    public static void SetPriceSale(int value) {
        ProfileManager.settingProfile.PriceSale.Set(value);
    }

    /// <summary>
    /// The index is used as given, with no range check here, so the bounds of listCharacter decide
    /// which values work; getter and setter address the same entry.
    /// </summary>
    public static int GetUnlockCharacter(int index) {
        return (int)ProfileManager.settingProfile.listCharacter [index];
    }
    public static void SetUnlockCharacter(int index, int value) {
        ProfileManager.settingProfile.listCharacter [index].Set (value);
    }

    //save start time app

    public static void SetTimeJoinGame(string value) {
        // The time is kept as a string, so formatting it before storing and parsing it after
        // GetTimeJoinGame is up to the caller.
        ProfileManager.settingProfile.StringDateTimeJoinGame.Set (value);
    }

    public static string GetTimeJoinGame() {
        return (string)ProfileManager.settingProfile.StringDateTimeJoinGame;
    }

    public static int GetNumberJoinGame() {
        return (int)ProfileManager.settingProfile.NumberJoinGameConsecutive;
    }
    /// <summary>
    /// Stores the value as given; any counting of consecutive joins happens in the caller, not
    /// here.
    /// </summary>
    public static void SetNumberJoinGame(int value) {
        ProfileManager.settingProfile.NumberJoinGameConsecutive.Set (value);
    }

    //number PowerUp daily

    public static void SetNumberPowerUpDaily(int value) {
        ProfileManager.settingProfile.NumberPowerUpDailyGift.Set (value);
    }

    public static int GetNumberPowerUpDaily() {
        return (int)ProfileManager.settingProfile.NumberPowerUpDailyGift;
    }
}
