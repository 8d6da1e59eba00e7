/*
 * Builds each scene's objects by hand and steps frames for the example driver. Load picks a
 * builder by scene name, and Frames loads any scene a script requested after each step. Builders
 * set cross-links explicitly, then Link fills every still-unset public field with a placeholder
 * child. Builders depend on earlier scenes through these statics: Menu reuses fb from Loading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using com.miralio.sdkminigame;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part: the objects each scene holds, with their fields linked as the scene files
/// would link them, and the frames that run them. Blank sprites, textures and clips stand where the
/// art would be.
/// </summary>
public static class Scenes
{
    // Loading
    public static InitScript init;
    public static CheckDate checkDate;
    public static DailyGift dailyGift;
    public static FBHolder fb;
    // Menu
    public static BackController back;
    public static AppearOrDisObj panels;
    public static BuyCharacterScript buyCharacter;
    public static UIDailyGift uiDailyGift;
    public static AnimationBox box;
    public static BtnSuperGift superGift;
    public static GiftCoinScript giftCoin;
    public static NotEnoughMenu notEnoughMenu;
    public static PanneSaleScript sale;
    public static IndexUpgradeScripts[] upgrades;
    public static ControllerItem item;
    public static ImagePowerUpSpecial special;
    // GamePlay
    public static TransformController points;
    public static LevelManager level;
    public static InstanceCoin coins;
    public static ScoreScripts score;
    public static SaveMeScript saveMe;
    public static MenuGameOver gameOver;
    public static PanelGiftScript milestoneGift;
    public static SetLeaderboardInGame leaderboard;
    public static TrialCharacter trial;
    public static NotEnoughMoneyScript notEnoughMoney;
    public static BackControllerInGame backInGame;
    public static RateGameScript rate;
    public static AnimationPowerUp powerUpX2, powerUpNormal;
    public static ObjX_2_Position x2Marker;
    public static GameObject pauseMenu, shopCoin, player;

    /// <summary>
    /// Load throws KeyNotFoundException for any name not listed here.
    /// </summary>
    static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>
    {
        { "Loading", Loading },
        { "Menu", Menu },
        { "GamePlay", GamePlay }
    };

    public static void Load(string scene)
    {
        Engine.LoadScene(scenes[scene]);
    }

    /// <summary>
    /// Runs frames, loading the scene a script asks for at the end of its frame.
    /// </summary>
    public static void Frames(int count, float delta = 1f / 60f)
    {
        // A request made during a frame's step is honoured before the next step runs.
        for (int i = 0; i < count; i++)
        {
            Engine.Step(delta);
            if (SceneManager.requestedScene != null)
                Load(SceneManager.requestedScene);
        }
    }

    static void Loading()
    {
        var sdk = Make<SDKManager>("SDKManager");
        sdk.gameObject.AddComponent<GoogleAnalytics>();
        var audio = Make<AudioController>("Audio");
        // Each clip is named by the string value of an AUDIO_ field, not by the field's name, so
        // AudioController finds clips by those values.
        audio.clips = typeof(ConstanceTag).GetFields().Where(f => f.Name.StartsWith("AUDIO_"))
            .Select(f => new AudioClip { name = (string)f.GetValue(null) }).ToArray();
        init = Make<InitScript>("Init");
        // CheckDate and DailyGift share InitScript's object.
        checkDate = init.gameObject.AddComponent<CheckDate>();
        dailyGift = init.gameObject.AddComponent<DailyGift>();
        Make<Test>("Test");

        fb = Make<FBHolder>("FBHolder");
        fb.texture_share = Blank();
        // Invite panel starts hidden; AppearOrDisObj later receives this same object as
        // panelInvite.
        fb.panelInviteFriendsRandom = Child("InviteFriends", fb.transform, false);
        fb.ScoreScrollListInviteRandom = Child("List", fb.panelInviteFriendsRandom.transform);
        // Twenty rows, Friend0 to Friend19, each hidden and linked on its own.
        fb._listObjItemInvite = Enumerable.Range(0, 20).Select(i => Row(fb.ScoreScrollListInviteRandom.transform, i)).ToArray();
        fb.tickAll = Child("TickAll", fb.panelInviteFriendsRandom.transform, false);
        fb.panelShareFB = Child("ShareFB", fb.transform, false);
        fb.panelShareFB.AddComponent<DisablePannelShare>();
        // Link runs after the explicit assignments and skips fields already set, so only the rest
        // get placeholders.
        Link(fb);
    }

    static GameObject Row(Transform list, int i)
    {
        ItemInviteRandom row = Make<ItemInviteRandom>("Friend" + i, list, false);
        Link(row);
        return row.gameObject;
    }

    /// <summary>
    /// The menu wiring reads fb, which exists only if Loading was built first.
    /// </summary>
    static void Menu()
    {
        DialogPanel();
        giftCoin = Make<GiftCoinScript>("GiftPanel", null, false);
        giftCoin.gameObject.AddComponent<Animator>();
        Link(giftCoin);
        // Listeners are added after Link, because the buttons only exist once Link has created
        // them.
        giftCoin.WatchVideo.onClick.AddListener(giftCoin.BtnWatchVideo);
        giftCoin.btnInvited.onClick.AddListener(giftCoin.BtnInviteFriends);
        superGift = Make<BtnSuperGift>("GiftButton");
        superGift.gameObject.AddComponent<Animator>();
        // Set before Link so the button points at the shared gift panel rather than a new
        // placeholder.
        superGift.panelGift = giftCoin.gameObject;
        Link(superGift);

        uiDailyGift = Make<UIDailyGift>("DailyGift");
        Link(uiDailyGift);
        // The box sits under PanelDailyGiftOpen, a hidden GameObject that Link just created.
        box = Make<AnimationBox>("Box", uiDailyGift.PanelDailyGiftOpen.transform);
        Link(box);
        box.ObjBoxClose.SetActive(true);

        // One ShopCoin panel is shared by notEnoughMenu and back.
        GameObject shopCoinPanel = Child("ShopCoin", null, false);
        notEnoughMenu = Make<NotEnoughMenu>("NotEnough", null, false);
        notEnoughMenu.panelNot = notEnoughMenu.gameObject;
        notEnoughMenu.panelShopCoin = shopCoinPanel;

        panels = Make<AppearOrDisObj>("Panels");
        panels.panelSuperGift = giftCoin.gameObject;
        panels.panelInvite = fb.panelInviteFriendsRandom;
        Link(panels);
        // Parented under popUpSale, which Link(panels) created hidden.
        sale = Make<PanneSaleScript>("Sale", panels.popUpSale.transform);
        Link(sale);
        // One upgrade entry per typePowerUp value, named after that value, each with five markers.
        upgrades = Enum.GetValues(typeof(IndexUpgradeScripts.typePowerUp)).Cast<IndexUpgradeScripts.typePowerUp>().Select(type =>
        {
            IndexUpgradeScripts upgrade = Make<IndexUpgradeScripts>(type.ToString(), panels.panelShop.transform);
            upgrade.type = type;
            upgrade.indexUpgrade = Markers(upgrade.transform);
            return upgrade;
        }).ToArray();
        item = Make<ControllerItem>("Item", panels.panelShop.transform);
        item.numberUpgades = Markers(item.transform);
        // Five, matching the five markers that Markers gives numberUpgades.
        item.maxUpGades = 5;
        special = Make<ImagePowerUpSpecial>("Special");
        Link(special);

        back = Make<BackController>("Back");
        back.panelSuper = giftCoin.gameObject;
        back.panelNotMoney = notEnoughMenu.gameObject;
        back.panelShopCoin = shopCoinPanel;
        back.panelDailyShow = uiDailyGift.PanelDailyGift;
        back.panelDailyOpen = uiDailyGift.PanelDailyGiftOpen;
        // The Combo1Popup holder stays active, and so does the panel inside it.
        back.panelCombo1 = Child("Combo1", Child("Combo1Popup").transform);
        back.panelCombo3 = Child("Combo3", Child("Combo3Popup").transform);
        Link(back);
        buyCharacter = Make<BuyCharacterScript>("BuyCharacter");
        Make<PowerUpScripts>("PowerUps");
        Make<InAppPurchaseController>("IAP");
    }

    /// <summary>
    /// Five hidden children, Marker0 to Marker4.
    /// </summary>
    static GameObject[] Markers(Transform parent)
    {
        return Enumerable.Range(0, 5).Select(i => Child("Marker" + i, parent, false)).ToArray();
    }

    static void GamePlay()
    {
        DialogPanel();
        player = Child("Player");
        player.tag = ConstanceTag.tag_player;
        player.AddComponent<PandaController>();
        player.AddComponent<Collider2D>();
        points = Make<TransformController>("Points");
        points.Player = player;
        // x = -10 and x = 10 put the left and right points on either side of the player at the
        // origin; PointScore sits at (-8, 4).
        points.pointL = Child("PointL", null, true, -10f);
        points.pointR = Child("PointR", null, true, 10f);
        points.pointCenterPlayer = Child("PointCenter");
        points.pointDeficit = Child("PointScore", null, true, -8f, 4f);
        level = Make<LevelManager>("Level");
        coins = Make<InstanceCoin>("Coins");
        coins.posYupCoin = 0.5f;
        coins.posYdownCoin = -2f;
        coins.offsetDisCoin = 2f;
        Make<CoinManager>("CoinManager");
        PoolManager pool = Make<PoolManager>("Pool");
        MoveEffCoin effX2 = Make<MoveEffCoin>("EffX2", null, false);
        effX2.MissileSpeed = 1;
        // CoinPattern gets i from 1 to 15, giving indices 0 to 14; the x2 effect is 15 and the eat
        // effect 16. This is the same order as PoolManager.TypeObjectPool.
        pool.prefabs = Enumerable.Range(1, 15).Select(CoinPattern)
            .Concat(new[] { effX2.gameObject, Make<MoveEffectCoin>("EffEat", null, false).gameObject }).ToArray();
        // Power-ups wait at x 20 and 30, ahead of where the player starts.
        powerUpX2 = PowerUp(AnimationPowerUp.type.powerUpx2, 20f);
        powerUpNormal = PowerUp(AnimationPowerUp.type.powerUpNormal, 30f);
        x2Marker = Make<ObjX_2_Position>("X2Marker", null, false);
        Link(x2Marker);
        score = Make<ScoreScripts>("Score");
        Link(score);

        pauseMenu = Child("Pause", null, false);
        shopCoin = Child("ShopCoin", null, false);
        trial = Make<TrialCharacter>("TrialPanel", null, false);
        notEnoughMoney = Make<NotEnoughMoneyScript>("NotEnoughMoney", null, false);
        notEnoughMoney.panelShopCoin = shopCoin;
        // Trial and not-enough-money panels point at each other.
        notEnoughMoney.panelTrial = trial.gameObject;
        trial.panelNotMoney = notEnoughMoney.gameObject;
        trial.arrObjEffPan = Markers(trial.transform);
        trial.objIndiaPanda = Child("IndiaPanda", trial.transform);
        Link(trial);

        gameOver = Make<MenuGameOver>("GameOver", null, false);
        gameOver.popUpTrialCharacter = trial.gameObject;
        Link(gameOver);
        // Parented under gameOver.panelGift, which Link(gameOver) made; the gift button is shared
        // with game over.
        milestoneGift = Make<PanelGiftScript>("MilestoneGift", gameOver.panelGift.transform);
        milestoneGift.btnGift = gameOver.btnGift;
        Link(milestoneGift);
        leaderboard = Make<SetLeaderboardInGame>("Leaderboard", gameOver.transform);
        // Four hidden Friend holders, each with an Image named Avatar.
        leaderboard.avatars = Enumerable.Range(0, 4).Select(i => Make<Image>("Avatar", Child("Friend" + i, leaderboard.transform, false).transform)).ToArray();
        Link(leaderboard);

        saveMe = Make<SaveMeScript>("SaveMe", null, false);
        saveMe.panelNotMoney = notEnoughMoney.gameObject;
        saveMe.popUpGameOver = gameOver.gameObject;
        Link(saveMe);
        // Link made btnSkip hidden, as with every GameObject field; it is shown explicitly here.
        saveMe.btnSkip.SetActive(true);

        PopUpController popUps = Make<PopUpController>("PopUps");
        rate = Make<RateGameScript>("Rate", null, false);
        rate.panda = Child("Panda", rate.transform);
        rate.panda.AddComponent<SkeletonAnimation>();
        popUps.popUpRate = rate.gameObject;

        backInGame = Make<BackControllerInGame>("BackInGame");
        backInGame.panelPause = pauseMenu;
        backInGame.panelSaveMe = saveMe.gameObject;
        backInGame.panelGameOver = gameOver.gameObject;
        backInGame.panelTrialPlayer = trial.gameObject;
        backInGame.panelNotMoney = notEnoughMoney.gameObject;
        backInGame.panelShopCoin = shopCoin;
        Make<InAppPurchaseController>("IAP");
    }

    /// <summary>
    /// A hidden pattern with four coin-tagged children at x 0, 0.5, 1 and 1.5. Pattern i gets
    /// ParentCoin type i - 1, so Coin1 is type 0.
    /// </summary>
    static GameObject CoinPattern(int i)
    {
        ParentCoin pattern = Make<ParentCoin>("Coin" + i, null, false);
        pattern.type = (ParentCoin.TypeObjectPool)(i - 1);
        for (int c = 0; c < 4; c++)
            Child("Coin", pattern.transform, true, c * 0.5f).tag = ConstanceTag.tag_coin;
        return pattern.gameObject;
    }

    /// <summary>
    /// Built inactive and shown only after its type, speed and position are set, so activation sees
    /// final values.
    /// </summary>
    static AnimationPowerUp PowerUp(AnimationPowerUp.type type, float x)
    {
        AnimationPowerUp powerUp = Make<AnimationPowerUp>("PowerUp" + type, null, false);
        powerUp.typePowerUp = type;
        powerUp.speed = 1f;
        powerUp.transform.position = new Vector3(x, 0f, 0f);
        powerUp.gameObject.SetActive(true);
        return powerUp;
    }

    /// <summary>
    /// Menu and GamePlay each build their own dialog objects.
    /// </summary>
    static void DialogPanel()
    {
        DialogController dialog = Make<DialogController>("Dialogs");
        dialog.baseDialog = Child("BaseDialog", dialog.transform, false);
        dialog.Dialog = Make<Text>("Dialog", dialog.baseDialog.transform).gameObject;
        dialog.panelLoad = Child("PanelLoad", dialog.transform, false);
    }

    /// <summary>
    /// The new() constraint lets the type be named; the component is added to a fresh child from
    /// Child.
    /// </summary>
    public static T Make<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
    {
        return Child(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// The parent is set before the position, so x and y are world coordinates.
    /// </summary>
    static GameObject Child(string name, Transform parent = null, bool active = true, float x = 0f, float y = 0f)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, 0f);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// 1x1 texture, bottom-left pivot, one pixel per unit.
    /// </summary>
    static Sprite Blank()
    {
        return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0f, 0f), 1f);
    }

    /// <summary>
    /// Gives each public field still unset an object of its own under the script: panels start
    /// hidden, texts, images and buttons shown, sprites blank.
    /// </summary>
    static void Link(MonoBehaviour script)
    {
        // DeclaredOnly leaves inherited public fields untouched. Field types not handled below,
        // such as ints, strings and component arrays, keep their values.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            object value = field.GetValue(script);
            // A Unity object that has been destroyed counts as unset, so it gets replaced.
            if (value != null && (!(value is Object o) || o))
                continue;
            Type type = field.FieldType;
            if (type == typeof(GameObject))
                field.SetValue(script, Child(field.Name, script.transform, false));
            else if (type == typeof(Sprite))
                field.SetValue(script, Blank());
            else if (type == typeof(Sprite[]))
                field.SetValue(script, Enumerable.Range(0, 8).Select(i => Blank()).ToArray());
            else if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = Child(field.Name, script.transform);
                // Selectables such as Button get an Image added first, giving them a graphic.
                if (typeof(Selectable).IsAssignableFrom(type))
                    go.AddComponent<Image>();
                // AddComponent is called by reflection because the component type is only known at
                // run time.
                object component = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
                field.SetValue(script, component);
            }
        }
    }
}
