/*
 * Drives the GamePlay scene frame by frame and checks scoring, the save-me panel, the game-over
 * panel and the milestone gift against saved PlayerPrefs, in-memory GameManager fields, events and
 * the SDK log. Each test opens the scene, then sets static state such as PandaController.stage,
 * GameManager fields or ScoreScripts.Score before advancing frames, because scoring and the
 * countdowns read that state every frame. Die and GiveCoins stand in for a death and a wallet. The
 * panel tests call the panels' button handlers directly and then read typePanel_InGame, which the
 * tests expect as 1 while running, 2 on save-me, 3 on game over, 4 on the trial panel and 6 on
 * not-enough-money.
 */
using System.Linq;
using com.miralio.sdkminigame;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;
using Stage = PandaController.StagePanda;

public class GamePlayTests : GameTest
{
    /// <summary>
    /// Stands in for a death by setting the stage and showing the save-me panel directly, so the
    /// save-me tests start on that panel within the same frame.
    /// </summary>
    static void Die()
    {
        PandaController.stage = Stage.Die;
        Scenes.saveMe.gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets the wallet both in memory and in PlayerPrefs so the two agree before a payment is
    /// checked against both.
    /// </summary>
    static void GiveCoins(int coins)
    {
        GameManager.Instance.MoneyGame = coins;
        PlayerPrefs.SetInt(ConstanceTag.MoneyGame, coins);
    }

    [Fact]
    public void ScoreCountsARunAndOnDeathSavesAndReportsTheBest()
    {
        PlayerPrefs.SetInt(ConstanceTag.ScoreGame, 3);
        Open("GamePlay");
        GameManager.Instance.TypeCharacter = ConstanceTag.IRON_PAN;
        PandaController.stage = Stage.Start;

        // Ten frames of 0.2 s give 2 s of running, which at a 0.4 s interval yields the 5 points
        // asserted.
        Scenes.Frames(10, 0.2f);
        Assert.Equal(5, ScoreScripts.Score);
        Assert.Equal("5", Scenes.score.txtScore.text);

        // The saved best was 3, so a score of 5 on death must overwrite it, set isNewScore and log
        // exactly one score line.
        PandaController.stage = Stage.Die;
        Scenes.Frames(3);
        Assert.Equal(5, PlayerPrefs.GetInt(ConstanceTag.ScoreGame));
        Assert.True(GameManager.Instance.isNewScore);
        Assert.Equal(new[] { "Score: 5" }, SDKManager.instance.log.Where(l => l.StartsWith("Score")));
    }

    [Fact]
    public void ARunBelowTheSavedBestKeepsIt()
    {
        PlayerPrefs.SetInt(ConstanceTag.ScoreGame, 50);
        Open("GamePlay");
        PandaController.stage = Stage.Start;
        Scenes.Frames(10, 0.2f);
        PandaController.stage = Stage.Die;
        // A run of 5 against a saved best of 50 must leave the saved value and the flag untouched.
        Scenes.Frames(1);
        Assert.Equal(50, PlayerPrefs.GetInt(ConstanceTag.ScoreGame));
        Assert.False(GameManager.Instance.isNewScore);
    }

    [Theory]
    [InlineData(1, Stage.Start, false, 0.4f)]
    [InlineData(1, Stage.Fast, false, 0.2f)]
    [InlineData(1, Stage.Fly, true, 0.1f)]
    [InlineData(1, Stage.Start, true, 0.2f)]
    [InlineData(2, Stage.Start, false, 0.36f)]
    [InlineData(2, Stage.BatFly, true, 0.09f)]
    [InlineData(3, Stage.Fast, false, 0.14f)]
    [InlineData(3, Stage.Start, true, 0.14f)]
    [InlineData(4, Stage.Start, false, 0.2f)]
    [InlineData(4, Stage.Fly, true, 0.05f)]
    [InlineData(6, Stage.Start, false, 0.38f)]
    [InlineData(6, Stage.Fast, true, 0.095f)]
    public void ScoreIntervalFollowsCharacterStageAndSkin(int character, Stage stage, bool skinX2, float interval)
    {
        Open("GamePlay");
        GameManager.Instance.TypeCharacter = character;
        GameManager.Instance.isSkinX2_Score = skinX2;
        PandaController.stage = stage;

        // A frame of 0.9 × interval must not yet score, and another 0.2 × interval brings the
        // total to 1.1 × interval, which must score once; this puts the threshold between the two.
        // For example, character 2 at Start without the skin gives 0.324 s, then 0.396 s.
        Scenes.Frames(1, interval * 0.9f);
        Assert.Equal(0, ScoreScripts.Score);
        Scenes.Frames(1, interval * 0.2f);
        Assert.Equal(1, ScoreScripts.Score);
    }

    [Fact]
    public void TrialRunsScoreNothingAndTheFifthCharacterScoresEveryFrame()
    {
        Open("GamePlay");
        PandaController.stage = Stage.Fast;
        GameManager.Instance.TypeCharacter = ConstanceTag.IRON_PAN;
        GameManager.Instance.isTrialCharacter = true;
        // Five seconds of a trial run must score nothing.
        Scenes.Frames(10, 0.5f);
        Assert.Equal(0, ScoreScripts.Score);

        GameManager.Instance.isTrialCharacter = false;
        GameManager.Instance.TypeCharacter = ConstanceTag.BAT_PAN;
        // Even 1 ms frames add one point each, so this character scores per frame and not per
        // interval.
        Scenes.Frames(3, 0.001f);
        Assert.Equal(3, ScoreScripts.Score);
    }

    [Fact]
    public void SaveMeCountsDownFrom16AndContinuesFor400Gold()
    {
        Open("GamePlay");
        GiveCoins(1000);
        var coins = Heard<EventSubCoin>();
        Die();
        Assert.Equal("400", Scenes.saveMe.txtGold.text);
        Assert.Equal(2, GameManager.Instance.typePanel_InGame);

        // Five one-second frames take the countdown from 16 to the "11" asserted.
        Scenes.Frames(5, 1f);
        Assert.Equal("11", Scenes.saveMe.textTime.text);

        // 1000 − 400 leaves 600, which is expected in memory, in PlayerPrefs and in the single
        // EventSubCoin raised.
        Scenes.saveMe.SaveMeByGold();
        Assert.Equal(600, GameManager.Instance.MoneyGame);
        Assert.Equal(600, PlayerPrefs.GetInt(ConstanceTag.MoneyGame));
        Assert.Equal(600, coins.Single().coins);
        Assert.Equal(Stage.Start, PandaController.stage);
        Assert.Equal(1, GameManager.Instance.typePanel_InGame);
        Assert.False(Scenes.saveMe.gameObject.activeSelf);
    }

    [Fact]
    public void SaveMePriceDoublesAfterAGoldContinueAndIsBackTo400NextRun()
    {
        Open("GamePlay");
        GiveCoins(5000);
        Die();
        // After the first continue (5000 − 400 = 4600), the second costs 800, leaving 3800.
        Scenes.saveMe.SaveMeByGold();
        Die();
        Assert.Equal("800", Scenes.saveMe.txtGold.text);
        Scenes.saveMe.SaveMeByGold();
        Assert.Equal(3800, GameManager.Instance.MoneyGame);

        Die();
        // Ending the run, replaying and skipping the trial starts a new run, which must reset the
        // price to 400.
        Scenes.saveMe.EndRun();
        Scenes.gameOver.Replay();
        Scenes.trial.Skip();
        Scenes.Frames(1);
        Die();
        Assert.Equal("400", Scenes.saveMe.txtGold.text);
    }

    [Fact]
    public void SaveMeVideoContinuesOnceARun()
    {
        Open("GamePlay");
        Die();
        Assert.True(Scenes.saveMe.btnWatchAds.activeSelf);
        // The first video continue sets indexSaveMe to 1, and a second death then shows only the
        // disabled video button.
        Scenes.saveMe.WatchAds();
        Assert.Equal(1, SaveMeScript.indexSaveMe);
        Assert.Equal(Stage.Start, PandaController.stage);
        Assert.Equal(1, GameManager.Instance.typePanel_InGame);
        Assert.False(Scenes.saveMe.gameObject.activeSelf);

        Die();
        Assert.False(Scenes.saveMe.btnWatchAds.activeSelf);
        Assert.True(Scenes.saveMe.btnWatchAdsDis.activeSelf);
    }

    [Fact]
    public void SaveMeWithTooLittleGoldOpensNotEnoughAndStopsTheCountdown()
    {
        Open("GamePlay");
        GiveCoins(399);
        Die();
        // Half a second passes first, so the timer is already running when the gold continue
        // fails.
        Scenes.Frames(1, 0.5f);
        Scenes.saveMe.SaveMeByGold();
        Assert.True(Scenes.notEnoughMoney.gameObject.activeSelf);
        Assert.Equal(6, GameManager.Instance.typePanel_InGame);
        Assert.False(GameManager.Instance.isContinus);
        Assert.Equal(399, GameManager.Instance.MoneyGame);

        // Thirty more seconds must leave the timer text unchanged and must not open game over, so
        // the not-enough-money panel holds the countdown.
        Scenes.Frames(30, 1f);
        Assert.Equal("15", Scenes.saveMe.textTime.text);
        Assert.False(Scenes.gameOver.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void SaveMeSkipOrTheCountdownsEndOpensGameOver(bool skip)
    {
        Open("GamePlay");
        Die();
        if (skip)
            Scenes.saveMe.EndRun();
        else
            Scenes.Frames(171, 0.1f);
        Assert.True(Scenes.gameOver.gameObject.activeSelf);
        Assert.False(Scenes.saveMe.gameObject.activeSelf);
        Assert.Equal(3, GameManager.Instance.typePanel_InGame);
    }

    [Fact]
    public void GameOverCountsUpTheScoreAndSavesDistanceBestAchievementsGiftAndRate()
    {
        PlayerPrefs.SetInt(ConstanceTag.ScoreGame, 1500);
        PlayerPrefs.SetInt(ConstanceTag.str_totalMet, 39000);
        // CheckDie is preset so that this death is expected to show the rate panel.
        PlayerPrefs.SetInt("CheckDie", 19);
        Open("GamePlay");
        ScoreScripts.Score = 1200;
        GameManager.Instance.numberCoinReviceWhenPlay = 500;
        Die();
        Scenes.saveMe.EndRun();

        // The score counts up, reading 160 after one frame and the run's 1200 by the eighth frame.
        Scenes.Frames(1);
        Assert.Equal("160", Scenes.gameOver.txtScore.text);
        Scenes.Frames(7);
        Assert.Equal("1200", Scenes.gameOver.txtScore.text);
        Assert.Equal("1500", Scenes.gameOver.txtBestScore.text);
        Assert.Equal("500", Scenes.gameOver.txtCoinRecive.text);
        Assert.Equal("x2", Scenes.gameOver.txtShowInfoReciveCoin.text);
        // Distance accumulates (39000 + 1200 = 40200), while the best stays 1500 because 1200 is
        // lower, and that best is what is reported to the Play Games manager.
        Assert.Equal(40200, PlayerPrefs.GetInt(ConstanceTag.str_totalMet));
        Assert.Equal(1500, GooglePlayServicesManager.Instance.bestScore);
        Assert.Contains(GooglePlayServicesManager.NormalAchievement.BEST_RUNNER, GooglePlayServicesManager.Instance.unlocked);
        Assert.True(Scenes.gameOver.btnGift.activeSelf);
        Assert.True(Scenes.rate.gameObject.activeSelf);
        Assert.True(Scenes.gameOver.objBtnWatchVideo.activeSelf);

        // Showing the panel again after Replay must recount from the new score, so 300 is reached
        // within eight frames.
        Scenes.gameOver.Replay();
        ScoreScripts.Score = 300;
        Scenes.gameOver.gameObject.SetActive(true);
        Scenes.Frames(8);
        Assert.Equal("300", Scenes.gameOver.txtScore.text);
    }

    [Theory]
    [InlineData(800, 0, "x2", 800)]
    [InlineData(1000, 0, "+750", 750)]
    [InlineData(1000, 1, "+500", 500)]
    [InlineData(1000, 2, "+500", 500)]
    [InlineData(1000, 3, "+250", 250)]
    [InlineData(1001, 4, "+125", 125)]
    public void GameOverVideoBonusFollowsCoinsAndLevel(int runCoins, int level, string offer, int bonus)
    {
        Open("GamePlay");
        GiveCoins(2000);
        GameManager.Instance.numberCoinReviceWhenPlay = runCoins;
        GameManager.Instance.indexLevel = level;
        Scenes.gameOver.gameObject.SetActive(true);
        Assert.Equal(offer, Scenes.gameOver.txtShowInfoReciveCoin.text);

        Scenes.gameOver.WatchVideo();
        Assert.Equal(2000 + bonus, GameManager.Instance.MoneyGame);
        Assert.Equal(2000 + bonus, PlayerPrefs.GetInt(ConstanceTag.MoneyGame));
        // The earned-coins text adds the bonus to the run's coins, for example 1000 + 750 shows
        // "1750".
        Assert.Equal((runCoins + bonus).ToString(), Scenes.gameOver.txtCoinRecive.text);
    }

    [Fact]
    public void GameOverVideoPaysAndOffersTheX2PurchaseWhichPaysAgain()
    {
        Open("GamePlay");
        GiveCoins(100);
        GameManager.Instance.numberCoinReviceWhenPlay = 300;
        Scenes.gameOver.gameObject.SetActive(true);
        var coins = Heard<EventSubCoin>();

        // The video doubles the 300 run coins, so the wallet goes from 100 to 400, and the x2
        // purchase is then offered at +600.
        Scenes.gameOver.WatchVideo();
        Assert.Equal(400, coins.Last().coins);
        Assert.True(Scenes.gameOver.objBuyMoreReward.activeSelf);
        Assert.Equal("+600", Scenes.gameOver.txtShowInBuyMore.text);

        // The store payment is registered first so the in-game buy succeeds; it pays 600 more for
        // a wallet of 1000 and an earned-coins text of 300 + 300 + 600 = 1200.
        Store.PayForTest(InAppPurchaseController.SKU_X2_REWARD);
        InAppPurchaseController.Instance.BuyItemInGame(InAppPurchaseController.SKU_X2_REWARD);
        Assert.Equal(1000, GameManager.Instance.MoneyGame);
        Assert.Equal(1000, PlayerPrefs.GetInt(ConstanceTag.MoneyGame));
        Assert.Equal(1000, coins.Last().coins);
        // One from the video, then one from the x2 reward and one from the store.
        Assert.Equal(3, coins.Count);
        Assert.False(Scenes.gameOver.objBuyMoreReward.activeSelf);
        Assert.Equal("1200", Scenes.gameOver.txtCoinRecive.text);
    }

    [Theory]
    [InlineData(ConstanceTag.IRON_PAN, true)]
    [InlineData(ConstanceTag.GREEN_PAN, false)]
    public void GameOverReplayOpensTheTrialPanelWithButtonsForTheCharacter(int character, bool owned)
    {
        Open("GamePlay");
        var changes = Heard<EventChangeStatusBtn>();
        GameManager.Instance.TypeCharacter = character;
        Scenes.gameOver.gameObject.SetActive(true);

        // Replay must raise exactly one button-status event and show equip for an owned character,
        // or buy for one not owned.
        Scenes.gameOver.Replay();
        Assert.Single(changes);
        Assert.True(Scenes.trial.gameObject.activeSelf);
        Assert.False(Scenes.gameOver.gameObject.activeSelf);
        Assert.Equal(4, GameManager.Instance.typePanel_InGame);
        Assert.Equal(owned, Scenes.trial.btnEquipedPlayer.gameObject.activeSelf);
        Assert.Equal(!owned, Scenes.trial.btnBuyPlayer.gameObject.activeSelf);
    }

    [Fact]
    public void GameOverHomeLoadsMenuAndLogsTheTimeInGame()
    {
        Open("GamePlay");
        Scenes.gameOver.gameObject.SetActive(true);

        // Home requests the Menu scene and logs a time in game of 0. After one frame the game-over
        // panel object must be gone, so Unity's bool conversion yields false for it.
        Scenes.gameOver.Home();
        Assert.Equal("Menu", SceneManager.requestedScene);
        Assert.Contains("TimeInGame: 0", SDKManager.instance.log);
        Scenes.Frames(1);
        Assert.True(Scenes.back);
        Assert.False(Scenes.gameOver);
    }

    [Fact]
    public void GameOverShareOpensTheScreenshotPanel()
    {
        Open("GamePlay");
        ScoreScripts.Score = 321;
        Scenes.gameOver.gameObject.SetActive(true);

        Scenes.gameOver.ShareImgFb();
        Assert.True(FBHolder.instance.panelShareFB.activeSelf);
        Assert.Equal("321", Scenes.gameOver.txtScoreShare.text);
        Assert.True(Scenes.gameOver.QR_code_ad.activeSelf);
        // The QR image is shown with the share panel and must be hidden after 1.1 s of frames.
        Scenes.Frames(11, 0.1f);
        Assert.False(Scenes.gameOver.QR_code_ad.activeSelf);
    }

    [Fact]
    public void MilestoneGiftPaysPassedMarksDoublesThemAndHidesAfter3Seconds()
    {
        Open("GamePlay");
        GiveCoins(100);
        // Both totals pass their first marks of 10000, each seeded by Loading with 5000, so the
        // gift pays 10000 (100 → 10100). It then doubles the marks to 20000 and the rewards to
        // 10000.
        GameManager.Instance.TotalMet = 12000;
        GameManager.Instance.TotalCoin = 15000;
        var coins = Heard<EventSubCoin>();
        Scenes.gameOver.gameObject.SetActive(true);
        Assert.True(Scenes.gameOver.btnGift.activeSelf);

        Scenes.gameOver.BtnGift();
        Assert.Equal(10100, GameManager.Instance.MoneyGame);
        Assert.Equal(10100, PlayerPrefs.GetInt(ConstanceTag.MoneyGame));
        Assert.Equal(10100, coins.Last().coins);
        Assert.Equal(20000, PlayerPrefs.GetInt(ConstanceTag.str_totalMet_Pass));
        Assert.Equal(10000, PlayerPrefs.GetInt(ConstanceTag.str_ReciveMet_Pass));
        Assert.Equal(20000, PlayerPrefs.GetInt(ConstanceTag.str_totalCoin_Pass));
        Assert.Equal(10000, PlayerPrefs.GetInt(ConstanceTag.str_ReciveCoin_Pass));
        Assert.Equal("10000 coin", Scenes.milestoneGift.txt_gift_pass.text);
        Assert.Equal("+ 5000", Scenes.milestoneGift.txt_recive_coin.text);

        // After 2.9 s the gift panel is still shown; after 3.1 s it and the gift button are
        // hidden.
        Scenes.Frames(29, 0.1f);
        Assert.True(Scenes.milestoneGift.gameObject.activeSelf);
        Scenes.Frames(2, 0.1f);
        Assert.False(Scenes.milestoneGift.gameObject.activeSelf);
        Assert.False(Scenes.gameOver.btnGift.activeSelf);
    }
}
