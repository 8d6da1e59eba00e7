/*
 * Drives the menu and game-over screens through their gift, trial, purchase, share and invite
 * flows, and checks the coins, saved preferences, button states and dialog text that result. Each
 * test seeds PlayerPrefs or GameManager fields, opens a scene with Open, acts on the components
 * that Scenes exposes, and then advances time with Frames or Wait. The static helpers cover the
 * steps the tests repeat: reading the dialog, building time stamps, ticking invite rows and
 * claiming both gift rewards. Paid purchases need Store.PayForTest on a SKU before BuyItemInGame
 * or RestorePurchases is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Maps each purchasable character id to its product SKU, so the character purchase theory can
    /// pay for and buy the product matching its id.
    /// </summary>
    static readonly Dictionary<int, string> CharacterSku = new Dictionary<int, string>
    {
        { ConstanceTag.DED_PAN, InAppPurchaseController.SKU_DED_PAN },
        { ConstanceTag.GREEN_PAN, InAppPurchaseController.SKU_GREEN_PAN },
        { ConstanceTag.SUPER_PAN, InAppPurchaseController.SKU_SUPER_PAN },
        { ConstanceTag.BAT_PAN, InAppPurchaseController.SKU_BAT_PAN },
        { ConstanceTag.INDIAN_PAN, InAppPurchaseController.SKU_INDIPAN }
    };

    /// <summary>
    /// Returns the text of the shared dialog, which tests compare with the message the last action
    /// was expected to show.
    /// </summary>
    static string Dialog()
    {
        return DialogController.Instance.Dialog.GetComponent<Text>().text;
    }

    /// <summary>
    /// Builds a time stamp the given number of seconds before the current local time, as a tick
    /// count in string form. For example, Ago(3600) puts a running wait one hour in. This is the
    /// form the tests write under the saved time-stamp keys.
    /// </summary>
    static string Ago(int seconds)
    {
        return DateTime.Now.AddSeconds(-seconds).Ticks.ToString();
    }

    /// <summary>
    /// Returns the toggle of invite row i. Rows are indexed from zero, so every index must be below
    /// the number of rows the list holds.
    /// </summary>
    static Toggle Row(int i)
    {
        return Scenes.fb._listObjItemInvite[i].GetComponent<ItemInviteRandom>().btToggle;
    }

    /// <summary>
    /// Ticks the first count invite rows and then sends the invite. Ten ticks meet the ten-friend
    /// count the invite tests check.
    /// </summary>
    static void TickAndInvite(int count)
    {
        for (int i = 0; i < count; i++)
            Row(i).isOn = true;
        FBHolder.instance.InviteRandom();
    }

    /// <summary>
    /// Calls GameTest's non-public static generic Heard method for a Type that is only known at run
    /// time, such as a theory argument. The result is returned as a non-generic IList. If no method
    /// of that name exists, GetMethod returns null and the Invoke call throws.
    /// </summary>
    static IList HeardOf(Type eventType)
    {
        MethodInfo heard = typeof(GameTest).GetMethod("Heard", BindingFlags.NonPublic | BindingFlags.Static);
        return (IList)heard.MakeGenericMethod(eventType).Invoke(null, null);
    }

    /// <summary>
    /// Stores how many video and invite rewards are left. Tests call it before Open, so these
    /// counts are already saved when the scene opens.
    /// </summary>
    static void SetAllowances(int videos, int invites)
    {
        PlayerPrefs.SetInt(ConstanceTag.numberWatchVideo, videos);
        PlayerPrefs.SetInt(ConstanceTag.numberInvite, invites);
    }

    /// <summary>
    /// Claims the video reward and then a ten-friend invite from a freshly opened menu, which
    /// starts both waits. The panel is set active before each click, the same way the first gift
    /// test does it. The caller's allowances each drop by one.
    /// </summary>
    static GiftCoinScript ClaimVideoAndInvite(int videos, int invites)
    {
        SetAllowances(videos, invites);
        Open("Menu");
        GiftCoinScript gift = Scenes.giftCoin;
        gift.gameObject.SetActive(true);
        gift.WatchVideo.onClick.Invoke();
        gift.gameObject.SetActive(true);
        gift.btnInvited.onClick.Invoke();
        TickAndInvite(10);
        return gift;
    }

    [Fact]
    public void GiftPanelPaysVideoAndInviteShowsTheirWaitsAndClosesAfter20Seconds()
    {
        // With five videos and two invites left and both rewards ready, the badge on the super
        // gift starts at 2.
        SetAllowances(5, 2);
        Open("Menu");
        GiftCoinScript gift = Scenes.giftCoin;
        Assert.Equal("2", Scenes.superGift.numberText.text);

        gift.gameObject.SetActive(true);
        gift.WatchVideo.onClick.Invoke();
        // Each claim pays 2000 coins, so the video alone gives 2000 and the invite raises the
        // total to 4000.
        Assert.Equal(2000, PlayerPrefs.GetInt(ConstanceTag.MoneyGame));
        Assert.Equal(4, PlayerPrefs.GetInt(ConstanceTag.numberWatchVideo));

        gift.gameObject.SetActive(true);
        gift.btnInvited.onClick.Invoke();
        TickAndInvite(10);
        // One frame lets the panel redraw its timers. A 300-second video wait shows as 4:59 and a
        // 21600-second invite wait shows as 5:59:59, one second below the full length.
        Scenes.Frames(1);
        Assert.Equal(4000, GameManager.Instance.MoneyGame);
        Assert.Equal(4000, PlayerPrefs.GetInt(ConstanceTag.MoneyGame));
        Assert.Equal(1, PlayerPrefs.GetInt(ConstanceTag.numberInvite));
        Assert.Equal("4:59", gift.txtWatchVideo.text);
        Assert.Equal("5:59:59", gift.txtInviteFriend.text);
        Assert.Equal("0", Scenes.superGift.numberText.text);

        Animator animator = gift.GetComponent<Animator>();
        // Waiting 19.5 seconds and then 1 more puts the 20-second mark between the two checks, so
        // the popup must still be up at the first check and moving at the second.
        Wait(19.5f);
        Assert.False(animator.GetBool("isMovePopUp"));
        Wait(1f);
        Assert.True(animator.GetBool("isMovePopUp"));
    }

    [Fact]
    public void GiftPanelWaitsEndWhileOpenAfterFiveMinutesAndSixHours()
    {
        GiftCoinScript gift = ClaimVideoAndInvite(5, 2);

        // 290 seconds leaves the 300-second video wait unfinished, so the timer still reads
        // minutes and the button stays off. The 15 more seconds bring the total to 305, past the
        // end.
        Wait(290, 1f);
        Assert.StartsWith("0:", gift.txtWatchVideo.text);
        Assert.False(gift.WatchVideo.interactable);
        Wait(15, 1f);
        Assert.Equal("+2000", gift.txtWatchVideo.text);
        Assert.True(gift.WatchVideo.interactable);
        // When the video wait ends, the test expects its saved flag to be reset to 0.
        Assert.Equal(0, PlayerPrefs.GetInt(ConstanceTag.CHECK_WATCH_ADS));

        // Together with the earlier 305 seconds, 21000 seconds stays below the 21600-second invite
        // wait. The extra 400 seconds bring the total to 21705, past the end.
        Wait(21000, 100f);
        Assert.False(gift.btnInvited.interactable);
        Wait(400, 100f);
        Assert.Equal("+2000", gift.txtInviteFriend.text);
        Assert.True(gift.btnInvited.interactable);
        Assert.Equal(0, PlayerPrefs.GetInt(ConstanceTag.TIMES_INVITE));
        // With both rewards ready again and allowances still left, the badge returns to 2.
        Assert.Equal("2", Scenes.superGift.numberText.text);
    }

    /// <summary>
    /// First row: 120 of 300 seconds have passed, so 180 seconds are left and the timer shows 2:59.
    /// For the invite, 3600 of 21600 seconds have passed, leaving 18000 seconds, shown as 4:59:59,
    /// and the badge reads 0. Second row: 360 and 25200 seconds are past both waits, so both
    /// buttons read +2000 and the badge reads 2.
    /// </summary>
    [Theory]
    [InlineData(120, "2:59", 3600, "4:59:59", "0")]
    [InlineData(360, "+2000", 25200, "+2000", "2")]
    public void GiftWaitsCountTheTimeSpentWithThePanelClosed(int videoAgo, string videoText, int inviteAgo, string inviteText, string badge)
    {
        SetAllowances(4, 1);
        // Seeds a state where both waits are running: the in-progress flags, the wait lengths, the
        // start stamps under both keys for each wait, and the GameManager flags. The test then
        // opens the menu with none of the panel's own timers having run.
        PlayerPrefs.SetInt(ConstanceTag.CHECK_WATCH_ADS, 1);
        PlayerPrefs.SetInt(ConstanceTag.TIMES_INVITE, 1);
        PlayerPrefs.SetFloat("TimeWatchAds", 300);
        PlayerPrefs.SetFloat("TimeDownInvite", 21600);
        PlayerPrefs.SetString(ConstanceTag.TIME_SAVE_ADS, Ago(videoAgo));
        PlayerPrefs.SetString(ConstanceTag.TIME_SAVE_ADS_CHECK, Ago(videoAgo));
        PlayerPrefs.SetString("InviteTIme", Ago(inviteAgo));
        PlayerPrefs.SetString("invitecheck", Ago(inviteAgo));
        GameManager.Instance.isCheckWatchVideo = true;
        GameManager.Instance.isCheckInvite = true;
        Open("Menu");
        Assert.Equal(badge, Scenes.superGift.numberText.text);

        Scenes.giftCoin.gameObject.SetActive(true);
        // The badge is checked before and after the panel opens, so its count must already account
        // for the time that passed with the panel closed.
        Scenes.Frames(1);
        Assert.Equal(videoText, Scenes.giftCoin.txtWatchVideo.text);
        Assert.Equal(inviteText, Scenes.giftCoin.txtInviteFriend.text);
        Assert.Equal(badge, Scenes.superGift.numberText.text);
    }

    [Fact]
    public void AnInviteAfterAWaitThatEndedWithThePanelClosedWaitsTheFullSixHours()
    {
        // Three invites are allowed, so one is still left after ClaimVideoAndInvite.
        GiftCoinScript gift = ClaimVideoAndInvite(5, 3);
        gift.gameObject.SetActive(false);
        // While the panel is closed, the invite start is moved to 25200 seconds ago, past the
        // 21600-second wait. After the next invite, the timer must show the full 5:59:59 and not a
        // wait shortened by the old stamp.
        PlayerPrefs.SetString("InviteTIme", Ago(25200));
        gift.gameObject.SetActive(true);
        gift.btnInvited.onClick.Invoke();
        TickAndInvite(10);
        Scenes.Frames(1);
        Assert.Equal("5:59:59", gift.txtInviteFriend.text);
    }

    [Fact]
    public void GiftPanelAndBadgeFollowAVideoThatLoadsWhileOpen()
    {
        SetAllowances(5, 0);
        // noFill makes the rewarded video report that no ad is available, so the video button is
        // off and the badge counts nothing. No invites are allowed, so the video is the only
        // reward that could count.
        AdNetwork.RewardedVideo.noFill = true;
        Open("Menu");
        Scenes.giftCoin.gameObject.SetActive(true);
        Scenes.Frames(1);
        Assert.False(Scenes.giftCoin.WatchVideo.interactable);
        Assert.Equal("0", Scenes.superGift.numberText.text);

        // Clearing noFill while the panel stays open must turn the button on and raise the badge
        // to 1 within one frame.
        AdNetwork.RewardedVideo.noFill = false;
        Scenes.Frames(1);
        Assert.True(Scenes.giftCoin.WatchVideo.interactable);
        Assert.Equal("1", Scenes.superGift.numberText.text);
    }

    [Fact]
    public void GiftPanelDisablesTheButtonsOfUsedUpAllowances()
    {
        GiftCoinScript gift = ClaimVideoAndInvite(1, 1);
        Scenes.Frames(1);

        Assert.Equal(0, PlayerPrefs.GetInt(ConstanceTag.numberWatchVideo));
        Assert.Equal(0, PlayerPrefs.GetInt(ConstanceTag.numberInvite));
        Assert.False(gift.WatchVideo.interactable);
        Assert.False(gift.btnInvited.interactable);
        Assert.Equal("0", gift.numberWatchVideo.text);
        Assert.Equal("0", gift.numberInvite.text);
        Assert.Equal("0", Scenes.superGift.numberText.text);
    }

    [Fact]
    public void TrialPanelSellsGreenPanAndTriesItOnceForTwoHundred()
    {
        // 300 coins cannot buy Green Pan at 60000, but they cover the 200-coin trial, which leaves
        // 100.
        PlayerPrefs.SetInt(ConstanceTag.MoneyGame, 300);
        PlayerPrefs.SetInt(ConstanceTag.TypeCharacter, ConstanceTag.GREEN_PAN);
        Open("GamePlay");
        Scenes.gameOver.Replay();
        TrialCharacter trial = Scenes.trial;
        Assert.True(trial.btnBuyPlayer.gameObject.activeSelf);
        Assert.Equal("60000", trial.txtPriceBuyPlayer.text);
        Assert.False(trial.btnEquipedPlayer.gameObject.activeSelf);
        Assert.False(trial.btnWatchVideo.gameObject.activeSelf);
        Assert.True(trial.btnTrialPlayer.interactable);

        trial.btnBuyPlayer.onClick.Invoke();
        Assert.True(trial.panelNotMoney.activeSelf);
        // A failed purchase opens the not-enough-money panel with typePanel_InGame set to 6. The
        // character's unlock slot, which is its id minus two here and throughout, stays 0.
        Assert.Equal(6, GameManager.Instance.typePanel_InGame);
        Assert.Equal(0, HelperScript.GetUnlockCharacter(ConstanceTag.GREEN_PAN - 2));

        trial.btnTrialPlayer.onClick.Invoke();
        Assert.Equal(100, PlayerPrefs.GetInt(ConstanceTag.MoneyGame));
        Assert.True(GameManager.Instance.isTrialCharacter);
        // Starting the trial marks isTrialCharacter and asks for GamePlay to reload.
        Assert.Equal("GamePlay", SceneManager.requestedScene);

        // After the reload, a second game over must not offer the trial again.
        Scenes.Frames(1);
        Scenes.gameOver.Replay();
        Assert.False(Scenes.trial.btnTrialPlayer.interactable);
    }

    /// <summary>
    /// Iron Pan only shows Equip. Super Pan and Bat Pan show Buy with their prices, and Ded Pan and
    /// Indian Pan show the video unlock. The Trial button shows whenever Equip is hidden.
    /// </summary>
    [Theory]
    [InlineData(ConstanceTag.IRON_PAN, true, false, false, "")]
    [InlineData(ConstanceTag.SUPER_PAN, false, true, false, "120000")]
    [InlineData(ConstanceTag.BAT_PAN, false, true, false, "250000")]
    [InlineData(ConstanceTag.DED_PAN, false, false, true, "")]
    [InlineData(ConstanceTag.INDIAN_PAN, false, false, true, "")]
    public void TrialPanelButtonsFollowTheCharacter(int character, bool equip, bool buy, bool watch, string price)
    {
        PlayerPrefs.SetInt(ConstanceTag.TypeCharacter, character);
        Open("GamePlay");
        Scenes.gameOver.Replay();
        TrialCharacter trial = Scenes.trial;
        Assert.Equal(equip, trial.btnEquipedPlayer.gameObject.activeSelf);
        Assert.Equal(buy, trial.btnBuyPlayer.gameObject.activeSelf);
        Assert.Equal(watch, trial.btnWatchVideo.gameObject.activeSelf);
        Assert.Equal(!equip, trial.btnTrialPlayer.gameObject.activeSelf);
        // The price text can be null when no price is set, so the ?? operator turns null into an
        // empty string to match the rows that have no price.
        Assert.Equal(price, trial.txtPriceBuyPlayer.text ?? "");
    }

    [Fact]
    public void TrialPanelWatchButtonFollowsAVideoThatLoadsWhileOpen()
    {
        PlayerPrefs.SetInt(ConstanceTag.TypeCharacter, ConstanceTag.DED_PAN);
        AdNetwork.RewardedVideo.noFill = true;
        Open("GamePlay");
        Scenes.gameOver.Replay();
        Scenes.Frames(1);
        Assert.False(Scenes.trial.btnWatchVideo.interactable);

        AdNetwork.RewardedVideo.noFill = false;
        Scenes.Frames(1);
        Assert.True(Scenes.trial.btnWatchVideo.interactable);
    }

    [Fact]
    public void TrialPanelEquipSavesTheCharacterAndSkipRestoresIt()
    {
        // Unlocking Green Pan's slot first makes the trial panel show Equip for it.
        HelperScript.SetUnlockCharacter(ConstanceTag.GREEN_PAN - 2, 1);
        Open("GamePlay");
        GameManager.Instance.TypeCharacter = ConstanceTag.GREEN_PAN;
        Scenes.gameOver.Replay();
        Scenes.trial.btnEquipedPlayer.onClick.Invoke();
        Assert.Equal(ConstanceTag.GREEN_PAN, PlayerPrefs.GetInt(ConstanceTag.TypeCharacter));
        Assert.Equal("GamePlay", SceneManager.requestedScene);

        Scenes.Frames(1);
        // TypeCharacter is changed only in memory. Skip must bring back Green Pan, the saved
        // choice, and reload GamePlay.
        GameManager.Instance.TypeCharacter = ConstanceTag.SUPER_PAN;
        Scenes.gameOver.Replay();
        Scenes.trial.Skip();
        Assert.Equal(ConstanceTag.GREEN_PAN, GameManager.Instance.TypeCharacter);
        Assert.Equal("GamePlay", SceneManager.requestedScene);
    }

    /// <summary>
    /// Each video-unlocked character keeps its own start stamp under the key given in its row.
    /// </summary>
    [Theory]
    [InlineData(ConstanceTag.DED_PAN, "timeSave")]
    [InlineData(ConstanceTag.INDIAN_PAN, "timeSaveIndian")]
    public void VideoUnlockCountsThreeHoursAcrossReopeningThenFallsBackToIronPan(int character, string stampKey)
    {
        PlayerPrefs.SetInt(ConstanceTag.TypeCharacter, character);
        Open("GamePlay");
        Scenes.gameOver.Replay();
        Scenes.trial.btnWatchVideo.onClick.Invoke();
        Assert.Equal(1, HelperScript.GetUnlockCharacter(character - 2));
        Assert.Equal("GamePlay", SceneManager.requestedScene);

        Scenes.Frames(1);
        Scenes.gameOver.Replay();
        Scenes.Frames(1);
        TrialCharacter trial = Scenes.trial;
        Assert.True(trial.btnEquipedPlayer.gameObject.activeSelf);
        // The video unlock lasts three hours. One frame after the panel reopens, the timer shows
        // 2:59:59.
        Assert.Equal("Use in: 2:59:59", trial.txtTimeUsePlayer.text);

        // The panel is closed before the stamp is moved one hour back, so the next game over opens
        // it again and recomputes 1:59:59 from the saved stamp.
        trial.gameObject.SetActive(false);
        PlayerPrefs.SetString(stampKey, Ago(3600));
        Scenes.gameOver.Replay();
        Scenes.Frames(1);
        Assert.Equal("Use in: 1:59:59", trial.txtTimeUsePlayer.text);

        // 3600 seconds have already passed, and 7800 more make 11400, past the 10800-second
        // window. The character falls back to Iron Pan in memory and in prefs, its slot is locked
        // again, and the timer text is empty.
        Wait(7800, 600f);
        Assert.Equal(ConstanceTag.IRON_PAN, GameManager.Instance.TypeCharacter);
        Assert.Equal(ConstanceTag.IRON_PAN, PlayerPrefs.GetInt(ConstanceTag.TypeCharacter));
        Assert.Equal(0, HelperScript.GetUnlockCharacter(character - 2));
        Assert.Equal(string.Empty, trial.txtTimeUsePlayer.text);
    }

    [Theory]
    [InlineData("smallpackage", 15000)]
    [InlineData("bronzepackage", 50000)]
    [InlineData("siliverpackage", 100000)]
    [InlineData("goldpackage", 250000)]
    public void PaidCoinPackAddsItsCoinsAndSaves(string pack, int coins)
    {
        // Starting from 1000 coins, each pack adds its own amount.
        PlayerPrefs.SetInt(ConstanceTag.MoneyGame, 1000);
        Open("Menu");
        List<EventSubCoin> handedOn = Heard<EventSubCoin>();
        string sku = "com.miralio.speedypanda." + pack;
        Store.PayForTest(sku);
        InAppPurchaseController.Instance.BuyItemInGame(sku);
        Assert.Equal(1000 + coins, GameManager.Instance.MoneyGame);
        Assert.Equal(1000 + coins, PlayerPrefs.GetInt(ConstanceTag.MoneyGame));
        // The heard EventSubCoin carries the new total, not the amount added.
        Assert.Equal(1000 + coins, Assert.Single(handedOn).coins);
        Assert.Equal("Purchase Succeeded", Dialog());
    }

    [Fact]
    public void UnpaidOrForgedPurchaseCreditsNothing()
    {
        Open("Menu");
        List<EventSubCoin> handedOn = Heard<EventSubCoin>();
        // Buying without PayForTest, and processing a receipt that does not come from the store,
        // must leave the coins, the events and the dialog untouched.
        InAppPurchaseController.Instance.BuyItemInGame(InAppPurchaseController.SKU_GOLD);
        InAppPurchaseController.Instance.ProcessPurchase(new PurchaseEventArgs
        {
            purchasedProduct = new Product { definition = new ProductDefinition { id = InAppPurchaseController.SKU_GOLD }, receipt = "forged" }
        });
        Assert.Equal(0, GameManager.Instance.MoneyGame);
        Assert.Equal(0, PlayerPrefs.GetInt(ConstanceTag.MoneyGame));
        Assert.Empty(handedOn);
        Assert.False(DialogController.Instance.baseDialog.activeSelf);
    }

    [Fact]
    public void RemoveAdsPurchaseKeepsNativeAdsHidden()
    {
        Open("Menu");
        List<EventRemoveAdsDone> done = Heard<EventRemoveAdsDone>();
        // Removing ads sets noAds both in GameManager and under the NoAds key.
        Store.PayForTest(InAppPurchaseController.SKU_REMOVE_ADS);
        InAppPurchaseController.Instance.BuyItemInGame(InAppPurchaseController.SKU_REMOVE_ADS);
        Assert.Equal(1, GameManager.Instance.noAds);
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        Assert.Single(done);

        RewardedAdsManager.Instance.ShowNativeAds();
        // nativeAd is a private field, so it is read by reflection. Its isShown flag must stay
        // false after ShowNativeAds is asked to run.
        var nativeAd = (AdNetwork.NativeAd)typeof(RewardedAdsManager)
            .GetField("nativeAd", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(RewardedAdsManager.Instance);
        Assert.False(nativeAd.isShown);
    }

    [Theory]
    [InlineData(ConstanceTag.DED_PAN, typeof(EventPurchaseSuccessDedPan))]
    [InlineData(ConstanceTag.GREEN_PAN, typeof(EventPurchaseSuccessGreenPan))]
    [InlineData(ConstanceTag.SUPER_PAN, typeof(EventPurchaseSuccessSuperPan))]
    [InlineData(ConstanceTag.BAT_PAN, typeof(EventPurchaseSuccessBatPan))]
    [InlineData(ConstanceTag.INDIAN_PAN, typeof(EventPurchaseSuccessIndiPan))]
    public void PaidCharacterUnlocksItsSlotAndHandsOnItsEvent(int character, Type eventType)
    {
        Open("Menu");
        // The event type comes from the theory row, so it is heard through HeardOf and not through
        // the generic Heard.
        IList heard = HeardOf(eventType);
        Store.PayForTest(CharacterSku[character]);
        InAppPurchaseController.Instance.BuyItemInGame(CharacterSku[character]);
        Assert.Single(heard);
        // Every id from Ded Pan to Indian Pan is checked, so buying one character must unlock only
        // that character's slot.
        for (int id = ConstanceTag.DED_PAN; id <= ConstanceTag.INDIAN_PAN; id++)
            Assert.Equal(id == character ? 1 : 0, HelperScript.GetUnlockCharacter(id - 2));
    }

    [Fact]
    public void RestoreOnApplePlatformsGivesBackOnlyWhatWasPaid()
    {
        Open("Menu");
        Store.PayForTest(InAppPurchaseController.SKU_REMOVE_ADS);
        Store.PayForTest(InAppPurchaseController.SKU_BAT_PAN);
        // On the default platform, restoring must give nothing back, even for items that were paid
        // for.
        InAppPurchaseController.Instance.RestorePurchases();
        Assert.Equal(0, GameManager.Instance.noAds);

        // On an iPhone player, restoring gives back Remove Ads and Bat Pan, the two paid items,
        // and unlocks no other character.
        Application.platform = RuntimePlatform.IPhonePlayer;
        InAppPurchaseController.Instance.RestorePurchases();
        Assert.Equal(1, GameManager.Instance.noAds);
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        for (int id = ConstanceTag.DED_PAN; id <= ConstanceTag.INDIAN_PAN; id++)
            Assert.Equal(id == ConstanceTag.BAT_PAN ? 1 : 0, HelperScript.GetUnlockCharacter(id - 2));
        Assert.Equal("Restore Succeed", Dialog());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void BoughtOrRestoredDedPanStaysOwnedWithoutAVideoCountdown(bool restored)
    {
        PlayerPrefs.SetInt(ConstanceTag.TypeCharacter, ConstanceTag.DED_PAN);
        Open("GamePlay");
        Scenes.gameOver.Replay();
        // The trial panel is closed before paying, so the next game over opens it again with the
        // new ownership state.
        Scenes.trial.gameObject.SetActive(false);
        Application.platform = RuntimePlatform.IPhonePlayer;
        Store.PayForTest(InAppPurchaseController.SKU_DED_PAN);
        if (restored)
            InAppPurchaseController.Instance.RestorePurchases();
        else
            InAppPurchaseController.Instance.BuyItemInGame(InAppPurchaseController.SKU_DED_PAN);

        Scenes.gameOver.Replay();
        // 12000 seconds is past the 10800-second video window. A bought or restored Ded Pan must
        // still be equipped, owned and shown without a countdown.
        Wait(12000, 600f);
        Assert.True(Scenes.trial.btnEquipedPlayer.gameObject.activeSelf);
        Assert.Equal(string.Empty, Scenes.trial.txtTimeUsePlayer.text);
        Assert.Equal(ConstanceTag.DED_PAN, GameManager.Instance.TypeCharacter);
        Assert.Equal(1, HelperScript.GetUnlockCharacter(ConstanceTag.DED_PAN - 2));
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void ScreenshotOpensSharePanelAndSharingEndsInShareDone(bool screenshot, bool withLink)
    {
        Open("Menu");
        FBHolder fb = Scenes.fb;
        fb.TakeScreen();
        Assert.True(fb.panelShareFB.activeSelf);
        // The screenshot's width must match Screen.width.
        Assert.Equal(Screen.width, fb.imageShareFB.sprite.texture.width);

        // Both rows must close the panel, clear the typed text, show Share Done and leave the
        // loading panel up. They differ only in the screenshot flag and the include-link toggle.
        GameManager.Instance.isTypeShareScreen = screenshot;
        fb.toggleIncludeLink.isOn = withLink;
        fb.inputFieldShareFB.text = "look";
        fb.ShareScreenShot();
        Assert.False(fb.panelShareFB.activeSelf);
        Assert.Equal(string.Empty, fb.inputFieldShareFB.text);
        Assert.Equal("Share Done", Dialog());
        Assert.True(DialogController.Instance.panelLoad.activeSelf);

        // The feed share is checked separately and shows its own message.
        fb.Btn_feedShareFb();
        Assert.Equal("Feed Share Done", Dialog());
    }

    [Fact]
    public void ShareRewardNamedByTypeEventCallBackIsPaidOnce()
    {
        Open("Menu");
        Scenes.panels.popUpSale.SetActive(true);
        BuyCharacterScript.Instance.idCharacter = ConstanceTag.GREEN_PAN;
        // With typeEventCallBack set to 2, a share buys the character in BuyCharacterScript: the
        // slot is unlocked, the character is saved as selected and the sale popup closes.
        GameManager.Instance.typeEventCallBack = 2;
        Scenes.fb.ShareScreenShot();
        Assert.Equal("Buy Done", Dialog());
        Assert.Equal(1, HelperScript.GetUnlockCharacter(ConstanceTag.GREEN_PAN - 2));
        Assert.Equal(ConstanceTag.GREEN_PAN, PlayerPrefs.GetInt(ConstanceTag.TypeCharacter));
        Assert.False(Scenes.panels.popUpSale.activeSelf);

        // A second share, with the callback type left unchanged, must only show Share Done and
        // unlock nothing. This shows the reward is paid once.
        BuyCharacterScript.Instance.idCharacter = ConstanceTag.BAT_PAN;
        Scenes.fb.ShareScreenShot();
        Assert.Equal("Share Done", Dialog());
        Assert.Equal(0, HelperScript.GetUnlockCharacter(ConstanceTag.BAT_PAN - 2));
    }

    [Theory]
    [InlineData("feedshare_cancel", null)]
    [InlineData("feedshare_error", "x")]
    [InlineData("shareScreenshot_error", "x")]
    [InlineData("CancelShareScreenShoot", null)]
    public void ACancelledOrFailedShareLeavesNoPurchaseForTheNextShare(string handler, string message)
    {
        Open("Menu");
        BuyCharacterScript.Instance.idCharacter = ConstanceTag.GREEN_PAN;
        GameManager.Instance.typeEventCallBack = 2;
        // The handler is found by name among public methods, and the message is passed only when
        // the row gives one. After it runs, a plain share must not buy the pending character.
        typeof(FBHolder).GetMethod(handler).Invoke(Scenes.fb, message == null ? null : new object[] { message });
        Scenes.fb.ShareScreenShot();
        Assert.Equal("Share Done", Dialog());
        Assert.Equal(0, HelperScript.GetUnlockCharacter(ConstanceTag.GREEN_PAN - 2));
    }

    [Fact]
    public void InviteListFillsRowsAndCountsTicksUnticksAndTickAll()
    {
        Open("Menu");
        FBHolder fb = Scenes.fb;
        fb.GetListInviteRandom();
        Assert.True(fb.panelInviteFriendsRandom.activeSelf);
        // The list fills 12 rows, named Friend 1 to Friend 12 by position, so index 11 holds
        // Friend 12.
        Assert.Equal(12, fb._listObjItemInvite.Count(row => row.activeSelf));
        Assert.Equal("Friend 12", fb._listObjItemInvite[11].GetComponent<ItemInviteRandom>().name.text);

        // Three ticks and one untick leave counterInvite at 2.
        Row(0).isOn = true;
        Row(1).isOn = true;
        Row(2).isOn = true;
        Row(1).isOn = false;
        Assert.Equal(2, fb.counterInvite);

        // The first AddAllInviteRandom ticks all 12 rows and shows tickAll. The second one unticks
        // every row and hides tickAll.
        fb.AddAllInviteRandom();
        Assert.Equal(12, fb.counterInvite);
        Assert.True(fb.tickAll.activeSelf);
        fb.AddAllInviteRandom();
        Assert.Equal(0, fb.counterInvite);
        Assert.False(fb.tickAll.activeSelf);
        Assert.DoesNotContain(Enumerable.Range(0, 12), i => Row(i).isOn);

        // Ticking all rows and inviting must send 12 invites through the SDK manager and reset the
        // counter to 0.
        fb.AddAllInviteRandom();
        fb.InviteRandom();
        Assert.Equal(12, com.miralio.sdkminigame.SDKManager.instance.facebookManager.invited.Count);
        Assert.Equal("Invite successful !", Dialog());
        Assert.Equal(0, fb.counterInvite);
    }

    [Theory]
    [InlineData(1, 10, "Buy Done")]
    [InlineData(2, 10, "Upgrade Done")]
    [InlineData(3, 9, "Not enough 10 Friends")]
    public void InvitingPaysByTypeInviteOnlyForTenFriends(int typeInvite, int ticks, string dialog)
    {
        SetAllowances(5, 2);
        Open("Menu");
        // Seeds both a character and a power-up, so typeInvite 1 and 2 each have something to buy
        // or upgrade.
        BuyCharacterScript.Instance.idCharacter = ConstanceTag.GREEN_PAN;
        GameManager.Instance.typePowerUp = (int)PowerUpScripts.PowerUp.Super_Mag;
        GameManager.Instance.typeInvite = typeInvite;
        Scenes.fb.GetListInviteRandom();
        TickAndInvite(ticks);
        Assert.Equal(dialog, Dialog());
        // No typeInvite in these rows pays coins or uses the gift invite allowance, so
        // numberInvite stays at the 2 set above. The counter is cleared in each case. The third
        // row combines typeInvite 3 with nine ticks.
        Assert.Equal(0, GameManager.Instance.MoneyGame);
        Assert.Equal(2, GameManager.Instance.numberInvite);
        Assert.Equal(0, Scenes.fb.counterInvite);
    }

    [Theory]
    [InlineData("Invite_Cancel", null, "Invite Cancelled")]
    [InlineData("Invite_Error", "x", "Invite Error")]
    [InlineData("feedshare_cancel", null, "Share Cancel")]
    [InlineData("feedshare_error", "x", "Share Cancel")]
    [InlineData("shareScreenshot_error", "x", "Share Error")]
    [InlineData("login_error", "x", "Network Error!")]
    [InlineData("like_error", null, "Get Coin Failed")]
    [InlineData("invite_random_cancel", null, "Invite cancel !")]
    public void FacebookErrorsAndCancelsShowTheirDialogs(string handler, string message, string dialog)
    {
        Open("Menu");
        // Non-public handlers are included in the lookup as well. Each handler must open the base
        // dialog with its own message.
        MethodInfo method = typeof(FBHolder).GetMethod(handler, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        method.Invoke(Scenes.fb, message == null ? null : new object[] { message });
        Assert.True(DialogController.Instance.baseDialog.activeSelf);
        Assert.Equal(dialog, Dialog());
    }

    [Fact]
    public void SalePanelVideoButtonFollowsWhetherAVideoIsReadyWhenOpened()
    {
        Open("Menu");
        // The sale panel reads video readiness when it is opened, so noFill is changed only while
        // the panel is closed, and it is reopened before each check.
        AdNetwork.RewardedVideo.noFill = true;
        Scenes.panels.popUpSale.SetActive(true);
        Scenes.Frames(1);
        Assert.False(Scenes.sale.buttonWatchAds.interactable);

        Scenes.panels.popUpSale.SetActive(false);
        AdNetwork.RewardedVideo.noFill = false;
        Scenes.panels.popUpSale.SetActive(true);
        Scenes.Frames(1);
        Assert.True(Scenes.sale.buttonWatchAds.interactable);
    }
}
