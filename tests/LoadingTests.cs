/*
 * Exercises first-launch and per-day setup in the Loading scene and a few Menu helpers (dialog,
 * analytics URL, screen-size log) by presetting PlayerPrefs, the culture, the random seed or the
 * screen, then opening the scene and reading PlayerPrefs, GameManager fields and panel states. Day
 * tests write the saved date parts and allowances with SaveDay and SaveAllowances and read the
 * allowances back with SavedAllowances. Daily-gift tests use OpenLoadingUntilMenu, which waits
 * long enough for Loading to hand over to Menu. The coin ranges follow from the fixed seed that
 * the base class sets, or from a seed a test sets itself.
 */
using System;
using System.Globalization;
using System.IO;
using com.miralio.sdkminigame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests : GameTest
{
    [Fact]
    public void FirstLaunchSeedsPricesDurationsAndMilestonesButKeepsASavedPrice()
    {
        // A saved shield price must survive seeding, while the unset prices, durations and
        // milestone values get their defaults.
        PlayerPrefs.SetInt(ConstanceTag.txt_shield, 700);
        Open("Loading");
        Assert.Equal(1000, PlayerPrefs.GetInt(ConstanceTag.txt_tang_toc));
        Assert.Equal(2000, GameManager.Instance.price_x2_tien);
        Assert.Equal(700, PlayerPrefs.GetInt(ConstanceTag.txt_shield));
        Assert.Equal(10f, PlayerPrefs.GetFloat(ConstanceTag.time_dong_bang));
        Assert.Equal(10000, GameManager.Instance.TotalMetPass);
        Assert.Equal(5000, PlayerPrefs.GetInt(ConstanceTag.str_ReciveCoin_Pass));
    }

    [Theory]
    [InlineData(0, 0, -1)]
    [InlineData(0, -1, 0)]
    [InlineData(-1, 0, 0)]
    public void ANewCalendarDayRefillsShareInviteVideoAndTwitter(int years, int months, int days)
    {
        // Moving the saved date back by a day, a month or a year each counts as a new day,
        // refilling share 1, invite 2, video 5 and twitter 1 in memory and in PlayerPrefs.
        SaveDay(DateTime.Now.AddYears(years).AddMonths(months).AddDays(days));
        SaveAllowances(0, 0, 0, 0);
        Open("Loading");
        DateTime today = DateTime.Now;
        Assert.Equal((today.Day, today.Month, today.Year), (GameManager.Instance.date, GameManager.Instance.month, GameManager.Instance.year));
        Assert.Equal(today.Day, PlayerPrefs.GetInt(ConstanceTag.date));
        Assert.Equal((1, 2, 5, 1), (GameManager.Instance.numberShare, GameManager.Instance.numberInvite, GameManager.Instance.numberWatchVideo, GameManager.Instance.numberShareTwittwer));
        Assert.Equal((1, 2, 5, 1), SavedAllowances());
    }

    [Fact]
    public void TheSameDayRefillsOnlyTwitter()
    {
        SaveDay(DateTime.Now);
        // On the same day only twitter goes back to 1; the other allowances keep their saved
        // values.
        SaveAllowances(0, 1, 3, 0);
        Open("Loading");
        Assert.Equal((0, 1, 3, 1), (GameManager.Instance.numberShare, GameManager.Instance.numberInvite, GameManager.Instance.numberWatchVideo, GameManager.Instance.numberShareTwittwer));
        Assert.Equal((0, 1, 3, 1), SavedAllowances());
    }

    [Fact]
    public void TheSameDayIsKnownUnderADayFirstDateFormat()
    {
        CultureInfo original = CultureInfo.CurrentCulture;
        CultureInfo dayFirst = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        dayFirst.DateTimeFormat.ShortDatePattern = "dd.MM.yyyy";
        // The culture is restored in finally because it is set on the test thread and would
        // otherwise affect the tests that run after this one.
        CultureInfo.CurrentCulture = dayFirst;
        try
        {
            SaveDay(DateTime.Now);
            SaveAllowances(0, 1, 3, 0);
            Open("Loading");
        }
        finally
        {
            CultureInfo.CurrentCulture = original;
        }
        Assert.Equal((0, 1, 3, 1), SavedAllowances());
    }

    [Fact]
    public void OfflineFirstLaunchGivesDayOneCoinsAndSharingTheOpenedGiftPaysThemAgain()
    {
        // With nothing saved, the first launch counts as day one: the coins drawn fall between 10
        // and 60, and they are saved as the wallet together with a join count of 1 and a gift
        // time.
        OpenLoadingUntilMenu();
        int coins = GameManager.Instance.numberCoinReciveDaily;
        Assert.InRange(coins, 10, 60);
        Assert.Equal(coins, PlayerPrefs.GetInt(ConstanceTag.MoneyGame));
        Assert.Equal(1, PlayerPrefs.GetInt(ConstanceTag.NUMBER_JOIN_GAME));
        Assert.NotEqual(string.Empty, PlayerPrefs.GetString(ConstanceTag.TIME_DAILY_GIFT));
        Assert.True(Scenes.uiDailyGift.PanelDailyGift.activeSelf);

        Scenes.uiDailyGift.OpenBoxGift();
        Scenes.Frames(1);
        Scenes.box.HideBoxGiftClose();
        Assert.True(Scenes.box.ObjBoxOpenCoin.activeSelf);
        Assert.Equal("+" + coins, Scenes.box.txtNumberCoin.text);

        Scenes.uiDailyGift.ShareImageFacebook();
        Assert.True(Scenes.fb.panelShareFB.activeSelf);
        GameManager.Instance.isTypeShareScreen = true;
        // Sharing the opened gift as a screen share pays the same coins again, doubling the
        // wallet.
        FBHolder.instance.ShareScreenShot();
        Assert.Equal(2 * coins, GameManager.Instance.MoneyGame);
        Assert.Equal(2 * coins, PlayerPrefs.GetInt(ConstanceTag.MoneyGame));
        Assert.False(Scenes.uiDailyGift.PanelDailyGiftOpen.activeSelf);

        // Reloading Menu on the same day must not show the gift panel again.
        Scenes.Load("Menu");
        Scenes.Frames(1);
        Assert.False(Scenes.uiDailyGift.PanelDailyGift.activeSelf);
    }

    [Theory]
    [InlineData(0, 3, 3, 0, 0)]
    [InlineData(1, 1, 2, 70, 130)]
    [InlineData(2, 5, 1, 10, 60)]
    public void TheStreakHoldsOnTheSameDayGrowsTheNextDayAndRestartsAfterAGap(int daysAgo, int streak, int expectedStreak, int minCoins, int maxCoins)
    {
        // The gift time is stored as DateTime.ToString in the current culture. The cases: 0 days
        // ago keeps a streak of 3 and pays nothing; 1 day ago grows 1 to 2 and pays 70–130; 2 days
        // ago restarts 5 at 1 and pays 10–60.
        string joined = DateTime.Now.AddDays(-daysAgo).ToString();
        PlayerPrefs.SetString(ConstanceTag.TIME_DAILY_GIFT, joined);
        PlayerPrefs.SetInt(ConstanceTag.NUMBER_JOIN_GAME, streak);
        OpenLoadingUntilMenu();
        Assert.Equal(expectedStreak, PlayerPrefs.GetInt(ConstanceTag.NUMBER_JOIN_GAME));
        Assert.InRange(PlayerPrefs.GetInt(ConstanceTag.MoneyGame), minCoins, maxCoins);
        Assert.Equal(daysAgo > 0, Scenes.uiDailyGift.PanelDailyGift.activeSelf);
        // Only a new day rewrites the saved gift time.
        Assert.Equal(daysAgo == 0, PlayerPrefs.GetString(ConstanceTag.TIME_DAILY_GIFT) == joined);
    }

    [Fact]
    public void FromDayThreeTheGiftCanBeCoins()
    {
        // Yesterday with a streak of 2 makes today day three. Under the base seed of 1 the gift is
        // 130–200 coins and no power-up.
        PlayerPrefs.SetString(ConstanceTag.TIME_DAILY_GIFT, DateTime.Now.AddDays(-1).ToString());
        PlayerPrefs.SetInt(ConstanceTag.NUMBER_JOIN_GAME, 2);
        OpenLoadingUntilMenu();
        Assert.True(GameManager.Instance.isShowCoin);
        Assert.InRange(PlayerPrefs.GetInt(ConstanceTag.MoneyGame), 130, 200);
        Assert.Equal(0, PlayerPrefs.GetInt(ConstanceTag.NUMBER_POWERUP_DAILY));
    }

    [Fact]
    public void FromDayThreeTheGiftCanBeAPowerUpAndSharingItGivesTwo()
    {
        // Seed 2 instead draws a power-up of type 1 to 8, whose sprite index is type − 1, with no
        // coins.
        UnityEngine.Random.InitState(2);
        PlayerPrefs.SetString(ConstanceTag.TIME_DAILY_GIFT, DateTime.Now.AddDays(-1).ToString());
        PlayerPrefs.SetInt(ConstanceTag.NUMBER_JOIN_GAME, 2);
        OpenLoadingUntilMenu();
        int type = GameManager.Instance.typePowerUpDaily;
        Assert.InRange(type, 1, 8);
        Assert.Equal(0, GameManager.Instance.MoneyGame);
        Assert.Equal(1, PlayerPrefs.GetInt(ConstanceTag.NUMBER_POWERUP_DAILY));

        Scenes.uiDailyGift.OpenBoxGift();
        Scenes.Frames(1);
        Scenes.box.HideBoxGiftClose();
        Assert.True(Scenes.box.ObjBoxOpenItem.activeSelf);
        Assert.Same(Scenes.box.spritePowerUp[type - 1], Scenes.box.imgItemPowerUp.sprite);

        Scenes.uiDailyGift.ShareImageFacebook();
        GameManager.Instance.isTypeShareScreen = true;
        // Sharing a power-up gift doubles the count to 2, shows the same sprite on the share panel
        // and still pays no coins.
        FBHolder.instance.ShareScreenShot();
        Assert.Equal(2, PlayerPrefs.GetInt(ConstanceTag.NUMBER_POWERUP_DAILY));
        Assert.Same(Scenes.fb.spritePowerUp[type - 1], Scenes.fb.imgPowerUp.sprite);
        Assert.Equal(0, GameManager.Instance.MoneyGame);
        Assert.False(Scenes.uiDailyGift.PanelDailyGiftOpen.activeSelf);
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(1, true)]
    public void TheIndiaPanShowsOnlyWhenSavedAsIndiaAndTheTrialPanelFollows(int saved, bool shown)
    {
        // The saved flag must be left as it is, and with 1 it must show the India panda on the
        // trial panel in GamePlay.
        PlayerPrefs.SetInt("ApperIndiaPan", saved);
        Open("Loading");
        Wait(1f);
        Assert.Equal(!shown, GameManager.Instance.isHideIndiaPan);
        Assert.Equal(saved, PlayerPrefs.GetInt("ApperIndiaPan"));
        Scenes.Load("GamePlay");
        Scenes.Frames(1);
        Scenes.trial.gameObject.SetActive(true);
        Assert.Equal(shown, Scenes.trial.objIndiaPanda.activeSelf);
    }

    [Fact]
    public void ADialogShowsItsMessageBackHidesItAndTheLoadingOverlayHidesAfterItsScaledTime()
    {
        Open("Menu");
        DialogController dialog = DialogController.Instance;
        dialog.ShowDialog("Network Error!");
        Assert.True(dialog.baseDialog.activeSelf);
        Assert.Equal("Network Error!", dialog.Dialog.GetComponent<Text>().text);
        Assert.True(GameManager.Instance.isEnableDialog);
        dialog.Back();
        Assert.False(dialog.baseDialog.activeSelf);
        Assert.False(GameManager.Instance.isEnableDialog);

        // With the time scale at 0, 3 s of frames leave the overlay shown; once the scale is back
        // to 1, 2.1 s hide it, so its 2 s elapse in scaled time.
        dialog.EnablePanelLoad(2f);
        Time.timeScale = 0f;
        Wait(3f);
        Assert.True(dialog.panelLoad.activeSelf);
        Time.timeScale = 1f;
        Wait(2.1f);
        Assert.False(dialog.panelLoad.activeSelf);
    }

    [Fact]
    public void ScreenAnalyticsSendsTheCollectUrlAndFailsQuietlyOffline()
    {
        Open("Menu");
        // The expected URL is a Measurement Protocol hit carrying the screen name form-encoded,
        // the screen size, the app name and the bundle identifier. The screen name is also logged.
        SDKManager.instance.LogScreenGoogleAnalytics("Main Menu");
        string url = WWW.lastURL;
        Assert.StartsWith("http://www.google-analytics.com/collect?v=1", url);
        Assert.Contains("&cd=Main+Menu", url);
        Assert.Contains("&sr=" + Screen.width + "x" + Screen.height + "&", url);
        Assert.Contains("&an=Runner&", url);
        Assert.Contains("&aid=" + Application.identifier + "&", url);
        Assert.Contains("Screen: Main Menu", SDKManager.instance.log);
        // Running frames after the request lets it complete offline, and the test passes only if
        // nothing throws.
        Wait(1f);
    }

    [Fact]
    public void TheScreenSizeHelperLogs560For280DpAt320DpiOnA1280WideScreen()
    {
        // 280 dp at 320 dpi is 280 × 320 / 160 = 560 px, which is expected in the console output.
        Screen.width = 1280;
        Screen.dpi = 320f;
        var console = new StringWriter();
        TextWriter original = Console.Out;
        Console.SetOut(console);
        try
        {
            Open("Loading");
        }
        finally
        {
            // The console is restored in finally so that later tests write to the real output.
            Console.SetOut(original);
        }
        Assert.Contains("w 560", console.ToString());
        Assert.Contains("h 160", console.ToString());
    }

    static void OpenLoadingUntilMenu()
    {
        Open("Loading");
        // 5.2 s of frames are enough for Loading to move on to Menu, which the presence of the
        // daily-gift UI confirms.
        Wait(5.2f);
        Assert.True(Scenes.uiDailyGift);
    }

    static void SaveDay(DateTime day)
    {
        // Only the day, month and year are stored, so the day check compares calendar parts and
        // not a formatted string.
        PlayerPrefs.SetInt(ConstanceTag.date, day.Day);
        PlayerPrefs.SetInt(ConstanceTag.month, day.Month);
        PlayerPrefs.SetInt(ConstanceTag.year, day.Year);
    }

    static void SaveAllowances(int share, int invite, int video, int twitter)
    {
        PlayerPrefs.SetInt(ConstanceTag.numberShare, share);
        PlayerPrefs.SetInt(ConstanceTag.numberInvite, invite);
        PlayerPrefs.SetInt(ConstanceTag.numberWatchVideo, video);
        PlayerPrefs.SetInt(ConstanceTag.numberShareTwitter, twitter);
    }

    static (int, int, int, int) SavedAllowances()
    {
        return (PlayerPrefs.GetInt(ConstanceTag.numberShare), PlayerPrefs.GetInt(ConstanceTag.numberInvite),
            PlayerPrefs.GetInt(ConstanceTag.numberWatchVideo), PlayerPrefs.GetInt(ConstanceTag.numberShareTwitter));
    }
}
