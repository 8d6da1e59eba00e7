/*
 * Drives the game's back-key handling, purchase and rate prompts, end-of-run leaderboard, coin and
 * bonus spawning with pooling, pickup effects and shop upgrade markers through the GameTest
 * harness. Each test opens a scene, writes singleton or static state (GameManager, LevelManager,
 * TransformController, PandaController and others), then advances frames or game time and asserts
 * what the scene objects did in response. State has to be written before the frame or key press
 * that is meant to react to it. Several tests move the track by hand by repositioning the right
 * point and the level's end position once per frame.
 */
using System.Collections.Generic;
using System.Linq;
using com.miralio.sdkminigame;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ControlTests : GameTest
{
    /// <summary>
    /// Sends Escape and then advances one frame, so the scene's key handlers get a frame to react
    /// before the caller asserts.
    /// </summary>
    static void PressBack()
    {
        Engine.PressKey(KeyCode.Escape);
        Scenes.Frames(1);
    }

    /// <summary>
    /// Builds a new 1x1 sprite (bottom-left pivot, 1 pixel per unit) on each call, so Assert.Same
    /// can tell one leaderboard avatar from another.
    /// </summary>
    static Sprite Avatar()
    {
        return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0f, 0f), 1f);
    }

    [Fact]
    public void BackKeyPausesResumesAndLeavesGameOverButIsIgnoredUnderADialogOrTheSharePanel()
    {
        Open("GamePlay");
        // In-game state 1 is the one where back pauses: the pause menu shows, the pause flag is
        // set and time scale drops to 0.
        GameManager.Instance.typePanel_InGame = 1;
        PressBack();
        Assert.True(Scenes.pauseMenu.activeSelf);
        Assert.True(GameManager.Instance.isPauseGame);
        Assert.Equal(0f, Time.timeScale);

        // While a dialog is showing, back is ignored and the pause menu stays open. Only after the
        // dialog closes does the next press resume and restore a time scale of 1.
        DialogController.Instance.ShowDialog("Hello");
        PressBack();
        Assert.True(Scenes.pauseMenu.activeSelf);
        DialogController.Instance.Back();
        PressBack();
        Assert.False(Scenes.pauseMenu.activeSelf);
        Assert.False(GameManager.Instance.isPauseGame);
        Assert.Equal(1f, Time.timeScale);

        // From state 3, back resets the in-game state to 0 and sets isCheckShowSale. Unity's
        // object-to-bool conversion then checks that Scenes.back exists and Scenes.gameOver no
        // longer does.
        GameManager.Instance.typePanel_InGame = 3;
        PressBack();
        Assert.Equal(0, GameManager.Instance.typePanel_InGame);
        Assert.True(GameManager.Instance.isCheckShowSale);
        Assert.True(Scenes.back);
        Assert.False(Scenes.gameOver);

        Scenes.Frames(1);
        // Opening the share panel raises isEnablePannelShare. Back then closes only that panel and
        // leaves typePanel at 2.
        GameManager.Instance.typePanel = 2;
        Scenes.fb.panelShareFB.SetActive(true);
        Assert.True(GameManager.Instance.isEnablePannelShare);
        PressBack();
        Assert.False(Scenes.fb.panelShareFB.activeSelf);
        Assert.Equal(2, GameManager.Instance.typePanel);
    }

    /// <summary>
    /// Each row gives the scene, the starting panel state, whether the gift coin (Menu) or trial
    /// object (GamePlay) is active, and the state that back should lead to. For example, Menu state
    /// 8 goes to 7 when the gift coin is showing and to 1 when it is not.
    /// </summary>
    [Theory]
    [InlineData("Menu", 2, false, 1)]
    [InlineData("Menu", 3, false, 1)]
    [InlineData("Menu", 4, false, 3)]
    [InlineData("Menu", 5, false, 2)]
    [InlineData("Menu", 6, false, 1)]
    [InlineData("Menu", 7, false, 1)]
    [InlineData("Menu", 8, true, 7)]
    [InlineData("Menu", 8, false, 1)]
    [InlineData("Menu", 10, false, 9)]
    [InlineData("Menu", 11, false, 10)]
    [InlineData("Menu", 12, false, 5)]
    [InlineData("Menu", 13, false, 14)]
    [InlineData("Menu", 14, false, 1)]
    [InlineData("GamePlay", 2, false, 3)]
    [InlineData("GamePlay", 5, false, 1)]
    [InlineData("GamePlay", 6, true, 4)]
    [InlineData("GamePlay", 6, false, 2)]
    [InlineData("GamePlay", 7, true, 4)]
    [InlineData("GamePlay", 7, false, 2)]
    public void BackKeyLeadsEachPanelStateToTheStateBelowIt(string scene, int state, bool over, int next)
    {
        Open(scene);
        if (scene == "Menu")
        {
            Scenes.giftCoin.gameObject.SetActive(over);
            GameManager.Instance.typePanel = state;
            PressBack();
            Assert.Equal(next, GameManager.Instance.typePanel);
        }
        else
        {
            Scenes.trial.gameObject.SetActive(over);
            GameManager.Instance.typePanel_InGame = state;
            // isContinus and indexSaveMe are preset so that their changes show. States 6 and 7 set
            // isContinus. Only state 2 shows game over and resets indexSaveMe to 0, so the row
            // GamePlay,2 ends at 3 with game over active.
            GameManager.Instance.isContinus = false;
            SaveMeScript.indexSaveMe = 1;
            PressBack();
            Assert.Equal(next, GameManager.Instance.typePanel_InGame);
            Assert.Equal(state >= 6, GameManager.Instance.isContinus);
            Assert.Equal(state == 2, Scenes.gameOver.gameObject.activeSelf);
            Assert.Equal(state == 2 ? 0 : 1, SaveMeScript.indexSaveMe);
        }
    }

    [Fact]
    public void BackKeyInTheMenuShowsTheExitPanelThenQuitsAndClosesOnlyTheShowingCombo()
    {
        Open("Menu");
        // The first back in the menu only shows the exit panel. The second one requests quitting.
        PressBack();
        Assert.True(Scenes.back.panelExit.activeSelf);
        Assert.False(Application.quitRequested);
        PressBack();
        Assert.True(Application.quitRequested);

        // With combo1's parent hidden, back at state 9 drops to 1 and hides combo3's parent. Once
        // that parent is hidden, a second press at 9 leaves the state unchanged.
        GameManager.Instance.typePanel = 9;
        Scenes.back.panelCombo1.transform.parent.gameObject.SetActive(false);
        PressBack();
        Assert.Equal(1, GameManager.Instance.typePanel);
        Assert.False(Scenes.back.panelCombo3.transform.parent.gameObject.activeSelf);
        GameManager.Instance.typePanel = 9;
        PressBack();
        Assert.Equal(9, GameManager.Instance.typePanel);
    }

    [Fact]
    public void NotEnoughPromptsOpenTheShopOrReturnToTheTrialOrSaveMeWithTheCountdownRunning()
    {
        Open("Menu");
        // In the menu prompt, Yes opens the coin shop and hides the prompt. No only hides the
        // prompt.
        Scenes.notEnoughMenu.gameObject.SetActive(true);
        Scenes.notEnoughMenu.Yes();
        Assert.True(Scenes.notEnoughMenu.panelShopCoin.activeSelf);
        Assert.False(Scenes.notEnoughMenu.gameObject.activeSelf);
        Scenes.notEnoughMenu.gameObject.SetActive(true);
        Scenes.notEnoughMenu.No();
        Assert.False(Scenes.notEnoughMenu.gameObject.activeSelf);

        Scenes.Load("GamePlay");
        Scenes.Frames(1);
        // A dead panda with 0 money makes gold revival fail. The not-enough prompt appears and
        // isContinus stays false. No then closes the prompt, sets isContinus and returns to
        // in-game state 2.
        PandaController.stage = PandaController.StagePanda.Die;
        GameManager.Instance.MoneyGame = 0;
        Scenes.saveMe.gameObject.SetActive(true);
        Scenes.saveMe.SaveMeByGold();
        Assert.True(Scenes.notEnoughMoney.gameObject.activeSelf);
        Assert.False(GameManager.Instance.isContinus);
        Scenes.notEnoughMoney.No();
        Assert.False(Scenes.notEnoughMoney.gameObject.activeSelf);
        Assert.True(GameManager.Instance.isContinus);
        Assert.Equal(2, GameManager.Instance.typePanel_InGame);

        // When the trial object is active, No returns to state 4 instead of 2.
        Scenes.trial.gameObject.SetActive(true);
        Scenes.notEnoughMoney.gameObject.SetActive(true);
        Scenes.notEnoughMoney.No();
        Assert.Equal(4, GameManager.Instance.typePanel_InGame);
    }

    [Fact]
    public void RatePromptDressesThePandaAndRatesCountsRefusalsOrWaits()
    {
        Open("GamePlay");
        // Indexed by TypeCharacter - 1, and the order is not the identity: character 2 wears
        // panda3 and character 4 wears panda2.
        string[] skins = { "panda1", "panda3", "panda4", "panda2", "panda5" };
        SkeletonAnimation panda = Scenes.rate.panda.GetComponent<SkeletonAnimation>();
        for (int character = 1; character <= 5; character++)
        {
            GameManager.Instance.TypeCharacter = character;
            PopUpController.Instance.ShowPopUpRate();
            Assert.Equal(skins[character - 1], panda.initialSkinName);
            // RemindLater hides the popup without writing "rated", which is still 0 after all five
            // rounds.
            Scenes.rate.RemindLater();
            Assert.False(Scenes.rate.gameObject.activeSelf);
        }
        Assert.Equal(0, PlayerPrefs.GetInt("rated"));

        Scenes.rate.gameObject.SetActive(true);
        // Nothank stores 1 and opens no URL. Rate stores 2, opens a Play Store details link and
        // hides the popup.
        Scenes.rate.Nothank();
        Assert.Equal(1, PlayerPrefs.GetInt("rated"));
        Assert.Null(Application.openedURL);

        Scenes.rate.gameObject.SetActive(true);
        Scenes.rate.Rate();
        Assert.Equal(2, PlayerPrefs.GetInt("rated"));
        Assert.Contains("play.google.com/store/apps/details", Application.openedURL);
        Assert.False(Scenes.rate.gameObject.activeSelf);
    }

    [Fact]
    public void LeaderboardRanksThisRunAmongFriendsAndShowsTheTopThreeAndThePlayersPlace()
    {
        Open("GamePlay");
        // Friend scores run from 500 down to 50. The entry at index 4 (stored score 90) is the
        // player "me".
        var friends = new[] { 500, 400, 300, 200, 90, 50 }
            .Select((s, i) => new UserLeaderBoard { id = i == 4 ? "me" : "f" + i, userName = "U" + i, score = s, avatar = Avatar() })
            .ToList();
        GameManager.Instance.MyIdFacebook = "me";
        GameManager.Instance.listInfoUser = friends;
        // This run's score of 250 is what gets ranked. It falls after 500, 400 and 300, so the
        // place shown is "4" rather than a place based on the stored 90.
        ScoreScripts.Score = 250;
        Scenes.gameOver.gameObject.SetActive(true);
        Scenes.Frames(1);

        Image[] avatars = Scenes.leaderboard.avatars;
        for (int k = 0; k < 3; k++)
        {
            // The first three slots hold the top three friends. Slot 3 shows the player's own
            // stored avatar, friends[4].
            Assert.Same(friends[k].avatar, avatars[k].sprite);
            Assert.True(avatars[k].transform.parent.gameObject.activeSelf);
        }
        Assert.Same(friends[4].avatar, avatars[3].sprite);
        Assert.True(avatars[3].transform.parent.gameObject.activeSelf);
        Assert.Equal("4", Scenes.leaderboard.txtMyPos.text);
    }

    [Fact]
    public void CoinPatternIsPlacedPerStretchAndGoesBackToItsPoolOffScreenOrInFlight()
    {
        Open("GamePlay");
        // Initial GamePlay setup: the coin start position is 10, the right point is bound to
        // TransformController, and looping gameplay music is playing.
        Assert.Equal(10f, CoinManager.startPos);
        Assert.Same(Scenes.points.pointR.transform, TransformController.pointRtransform);
        AudioSource music = AudioController.Instance.GetComponent<AudioSource>();
        Assert.True(music.loop);
        Assert.True(music.isPlaying);
        Assert.Equal("SoundGamePlay", music.clip.name);

        ParentCoin pattern = null;
        float stretch = Scenes.coins.startPosCoin;
        // Each pass extends the level end by 10 and puts the right point just past the current
        // stretch start. After a frame, startPosCoin equals the new end, so the spawner consumes
        // one stretch per frame. Up to 20 stretches are tried until a pattern appears.
        for (int i = 0; i < 20 && pattern == null; i++)
        {
            float from = stretch;
            stretch += 10f;
            Scenes.level.end_posPackage = stretch;
            TransformController.pointRtransform.position = new Vector3(from + 1f, 0f, 0f);
            Scenes.Frames(1);
            Assert.Equal(stretch, Scenes.coins.startPosCoin);
            pattern = Object.FindObjectOfType<ParentCoin>();
            if (pattern != null)
                Assert.Equal(from + Scenes.coins.offsetDisCoin, pattern.transform.position.x);
        }
        Assert.NotNull(pattern);
        Assert.InRange(Scenes.coins.numberCoinSpawnLevelEasy, 4, 13);

        // Hiding one coin and switching the panda to Fly removes the pattern within a frame. The
        // next GetPool for its type hands back the same object. The enum is cast through int
        // because the pattern's type and the pool's type are separate enums.
        Transform coin = pattern.transform.Cast<Transform>().First();
        coin.gameObject.SetActive(false);
        PandaController.stage = PandaController.StagePanda.Fly;
        Scenes.Frames(1);
        Assert.False(pattern.gameObject.activeSelf);
        GameObject again = null;
        PoolManager.Instance.GetPool(ref again, (PoolManager.TypeObjectPool)(int)pattern.type);
        Assert.Same(pattern.gameObject, again);
        // Back at the Start stage, reactivating the pattern switches its hidden coin back on.
        PandaController.stage = PandaController.StagePanda.Start;
        again.SetActive(true);
        Assert.True(coin.gameObject.activeSelf);

        // Once the left point passes 2 units beyond the pattern, the pattern is treated as off
        // screen and pooled again.
        TransformController.pointLtransform.position = new Vector3(pattern.transform.position.x + 2f, 0f, 0f);
        Scenes.Frames(1);
        Assert.False(pattern.gameObject.activeSelf);
        PoolManager.Instance.GetPool(ref again, (PoolManager.TypeObjectPool)(int)pattern.type);
        Assert.Same(pattern.gameObject, again);
    }

    [Fact]
    public void BonusCoinsScrollLeftAndReturnToTheirPoolAndTheX2MarkerSitsOnItsPoint()
    {
        Open("GamePlay");
        // The bonus is created inactive with an inactive child coin. Activating the bonus switches
        // the coin back on.
        ParentCoinBonus bonus = Scenes.Make<ParentCoinBonus>("Bonus", null, false);
        bonus.type = ParentCoinBonus.TypeObjectPool.COIN_BONUS_2;
        bonus.speed = 10f;
        var coin = new GameObject("Coin");
        coin.transform.parent = bonus.transform;
        coin.SetActive(false);
        bonus.gameObject.SetActive(true);
        Assert.True(coin.activeSelf);
        // At 10 units a second, 1.4 s moves it about 14 units left, and the range allows for frame
        // timing. About 0.2 s later it is gone and is the next object PoolBonus2 returns.
        Wait(1.4f);
        Assert.True(bonus.gameObject.activeSelf);
        Assert.InRange(bonus.transform.position.x, -15f, -13f);
        Wait(0.2f);
        Assert.False(bonus.gameObject.activeSelf);
        Assert.Same(bonus.gameObject, PoolManager.Instance.PoolBonus2.New());

        // With the x2 coin skin on, enabling the marker copies the point's x and y and sets z to
        // 0.
        GameManager.Instance.isSkinX2_Coin = true;
        Scenes.x2Marker.pointX2_coin.transform.position = new Vector3(3f, 4f, 5f);
        Scenes.x2Marker.gameObject.SetActive(true);
        Assert.Equal(new Vector3(3f, 4f, 0f), Scenes.x2Marker.transform.position);
    }

    [Fact]
    public void PickupsBobThenShowTheirEffectWhichFliesToTheScoreAndIsGoneAfterHalfASecond()
    {
        Open("GamePlay");
        AnimationPowerUp x2 = Scenes.powerUpX2;
        float low = 0f, high = 0f;
        // Samples 120 frames. Because low and high start at 0, the asserts check that the bob
        // spans roughly 0 to 0.5.
        for (int i = 0; i < 120; i++)
        {
            Scenes.Frames(1);
            low = System.Math.Min(low, x2.transform.position.y);
            high = System.Math.Max(high, x2.transform.position.y);
        }
        Assert.InRange(low, -0.05f, 0f);
        Assert.InRange(high, 0.45f, 0.55f);

        Collider2D player = Scenes.player.GetComponent<Collider2D>();
        Vector3 at = x2.transform.position;
        // The trigger is fired directly with the player's collider. The x2 pickup hides and leaves
        // a MoveEffCoin at its spot, and the normal pickup leaves a MoveEffectCoin.
        x2.gameObject.SendMessage("OnTriggerEnter2D", player);
        Assert.False(x2.gameObject.activeSelf);
        MoveEffCoin spin = Object.FindObjectOfType<MoveEffCoin>();
        Assert.Equal(at, spin.transform.position);

        at = Scenes.powerUpNormal.transform.position;
        Scenes.powerUpNormal.gameObject.SendMessage("OnTriggerEnter2D", player);
        MoveEffectCoin eat = Object.FindObjectOfType<MoveEffectCoin>();
        Assert.Equal(at, eat.transform.position);

        Vector3 score = TransformController.pointDtransform.position;
        // Both effects must get closer to the score point within 10 frames. They must be gone
        // shortly after, and the eat effect must be back in PoolEffEatCoin.
        float spinFrom = Vector3.Distance(spin.transform.position, score);
        float eatFrom = Vector3.Distance(eat.transform.position, score);
        Scenes.Frames(10);
        Assert.True(Vector3.Distance(spin.transform.position, score) < spinFrom);
        Assert.True(Vector3.Distance(eat.transform.position, score) < eatFrom);
        Wait(0.4f, 0.05f);
        Assert.False(spin.gameObject.activeSelf);
        Assert.False(eat.gameObject.activeSelf);
        Assert.Same(eat.gameObject, PoolManager.Instance.PoolEffEatCoin.New());

        // With no score point left, reactivated effects still disappear after the same time, so
        // the timeout does not depend on having a target.
        TransformController.pointDtransform = null;
        spin.gameObject.SetActive(true);
        eat.gameObject.SetActive(true);
        Wait(0.6f, 0.05f);
        Assert.False(spin.gameObject.activeSelf);
        Assert.False(eat.gameObject.activeSelf);
    }

    [Fact]
    public void ShopLightsUpgradeMarkersByLevelAndTheSpecialButtonShowsItsSkin()
    {
        // These values are stored before Open so that the menu sees them when it loads.
        PlayerPrefs.SetInt(PowerUpScripts.NamePowerUp[1], 4);
        PlayerPrefs.SetInt(PowerUpScripts.NamePowerUp[7], 7);
        Open("Menu");
        IndexUpgradeScripts speed = Scenes.upgrades.Single(u => u.type == IndexUpgradeScripts.typePowerUp.tang_toc);
        IndexUpgradeScripts ice = Scenes.upgrades.Single(u => u.type == IndexUpgradeScripts.typePowerUp.dong_bang);
        IndexUpgradeScripts shield = Scenes.upgrades.Single(u => u.type == IndexUpgradeScripts.typePowerUp.shield);
        // Markers stay off until the shop panel is opened and a frame passes. Then levels 4 and 7
        // light 3 and 5 markers, and the shield, with nothing stored, lights none.
        Assert.All(speed.indexUpgrade, m => Assert.False(m.activeSelf));
        Scenes.panels.panelShop.SetActive(true);
        Scenes.Frames(1);
        Assert.Equal(3, speed.indexUpgrade.Count(m => m.activeSelf));
        Assert.Equal(5, ice.indexUpgrade.Count(m => m.activeSelf));
        Assert.Equal(0, shield.indexUpgrade.Count(m => m.activeSelf));

        ControllerItem item = Scenes.item;
        Assert.Equal(1, item.numberUpgades.Count(m => m.activeSelf));
        // The item starts with one marker lit. Six presses end at numberCurrent 5 with every
        // marker on.
        for (int i = 0; i < 6; i++)
            item.BtUpgrades();
        Assert.Equal(5, item.numberCurrent);
        Assert.All(item.numberUpgades, m => Assert.True(m.activeSelf));

        ImagePowerUpSpecial special = Scenes.special;
        // Ordered so that index skinSpecial - 2 picks the sprite. Skin 2 is fire and skin 5 is
        // fast.
        Sprite[] bySkin = { special.sprite_fire, special.sprite_ice, special.sprite_Shield, special.sprite_fast };
        Assert.InRange(GameManager.Instance.skinSpecial, 2, 5);
        Assert.Same(bySkin[GameManager.Instance.skinSpecial - 2], special.btnSkin.image.sprite);
    }

    [Fact]
    public void CoinSpawnStopsPastEachLevelsCapAndALevelChangeResetsTheOthers()
    {
        Open("GamePlay");
        // The caps are per level: 200, 300, 500 and 800. The x position carries over from one
        // level to the next.
        InstanceCoin coins = Scenes.coins;
        (LevelManager.LevelWave level, int cap)[] levels =
        {
            (LevelManager.LevelWave.EASY, 200), (LevelManager.LevelWave.MEDIUM, 300),
            (LevelManager.LevelWave.MEDIUM_HART, 500), (LevelManager.LevelWave.HART, 800)
        };
        float x = coins.startPosCoin;
        foreach (var (level, cap) in levels)
        {
            LevelManager.levelWave = level;
            var counts = new List<int>();
            // One stretch is consumed per frame, 400 per level. On every frame the counters of all
            // other levels must sum to 0, so switching levels clears the others.
            for (int i = 0; i < 400; i++)
            {
                TransformController.pointRtransform.position = new Vector3(x + 1f, 0f, 0f);
                x += 10f;
                Scenes.level.end_posPackage = x;
                Scenes.Frames(1);
                counts.Add(Count(coins, level));
                Assert.Equal(0, new[] { 0, 1, 2, 3 }.Where(l => l != (int)level).Sum(l => Count(coins, (LevelManager.LevelWave)l)));
            }
            // Spawning overshoots the cap by at most one pattern, from 1 to 13 coins. From the
            // first count above the cap, the count never changes again.
            Assert.InRange(counts.Last(), cap + 1, cap + 13);
            int first = counts.FindIndex(c => c > cap);
            Assert.All(counts.Skip(first), c => Assert.Equal(counts[first], c));
        }
    }

    /// <summary>
    /// The bonus wave never spawns coins, and neither does Easy on wave 6, while Medium on wave 6
    /// does. In every case startPosCoin still advances to each new level end.
    /// </summary>
    [Theory]
    [InlineData(LevelManager.LevelWave.EASY, LevelManager.Wave.WAVE6, false)]
    [InlineData(LevelManager.LevelWave.EASY, LevelManager.Wave.BONUS, false)]
    [InlineData(LevelManager.LevelWave.MEDIUM, LevelManager.Wave.WAVE6, true)]
    [InlineData(LevelManager.LevelWave.HART, LevelManager.Wave.BONUS, false)]
    public void CoinSpawnSkipsTheBonusWaveAndOnEasyWave6ButTheTrackMovesOn(LevelManager.LevelWave level, LevelManager.Wave wave, bool spawns)
    {
        Open("GamePlay");
        LevelManager.levelWave = level;
        LevelManager.wave = wave;
        float x = Scenes.coins.startPosCoin;
        for (int i = 0; i < 20; i++)
        {
            TransformController.pointRtransform.position = new Vector3(x + 1f, 0f, 0f);
            x += 10f;
            Scenes.level.end_posPackage = x;
            Scenes.Frames(1);
            Assert.Equal(x, Scenes.coins.startPosCoin);
        }
        Assert.Equal(spawns, Count(Scenes.coins, level) > 0);
        Assert.Equal(spawns, Object.FindObjectOfType<ParentCoin>() != null);
    }

    /// <summary>
    /// Maps a level to its spawn counter. Any value other than the three named levels falls through
    /// to the hard counter.
    /// </summary>
    static int Count(InstanceCoin coins, LevelManager.LevelWave level)
    {
        switch (level)
        {
            case LevelManager.LevelWave.EASY:
                return coins.numberCoinSpawnLevelEasy;
            case LevelManager.LevelWave.MEDIUM:
                return coins.numberCoinSpawnLevelMedium;
            case LevelManager.LevelWave.MEDIUM_HART:
                return coins.numberCoinSpawnLevelMediumHard;
            default:
                return coins.numberCoinSpawnLevelHard;
        }
    }
}
