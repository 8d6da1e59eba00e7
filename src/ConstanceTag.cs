/*
 * Holds the shared string keys, tag names, prices, thresholds and animator hashes that other
 * classes look up instead of writing literals. When GameManager's singleton is first built, its
 * field initializers read many of these strings as PlayerPrefs keys. InitScript writes default
 * values under the same keys, so both sides must use the identical constant. Most members are
 * const and are copied into callers at compile time; the static int fields, the static array and
 * the animator hashes are evaluated at runtime instead.
 */
using UnityEngine;

public static class ConstanceTag
{
    #region static
    //tag
    public const string TypeCharacter = "TypeCharacter";
    public const string MoneyGame = "MoneyGame";
    public const string ScoreGame = "ScoreGame";
    //character ids; unlock slot = id - 2
    public const int IRON_PAN = 1;
    public const int DED_PAN = 2;
    public const int GREEN_PAN = 3;
    public const int SUPER_PAN = 4;
    public const int BAT_PAN = 5;
    public const int INDIAN_PAN = 6;

    #endregion

    #region const
    public const string tag_dialog = "Dialog";
    //tag skill
    public const string x2_Score = "x2Score";
    public const string x2_Money = "x2Gold";
    public const string shield = "shield";
    public const string tang_toc = "tangtoc";
    public const string bang = "bang";
    public const string hoa_khong_lo = "hoakhonglo";
    public const string lua = "lua";
    public const string nam_cham = "namcham";
    //tag game
    public const string tag_player = "Player";
    public const string tag_pet = "Pet";
    public const string tag_obstacle = "Obstacle";
    public const string tag_enemy = "Enemy";
    public const string tag_darts = "Darts";
    public const string tag_circleFire = "CircleFire";
    public const string tag_shield = "Shield";
    public const string tag_circleIce = "CircleIce";
    public const string tag_coin = "Coin";
    public const string tag_bonus = "BonusGame";
    //text
    public const string txt_tang_toc = "tang_toc";
    public const string txt_shield = "shield";
    public const string txt_fire = "fire";
    public const string txt_hoa_khong_lo = "hoa_khong_lo";
    public const string txt_x2_score = "x2_score";
    public const string txt_x2_tien = "x2_tien";
    public const string txt_nam_cham = "nam_cham";
    public const string txt_dong_bang = "dong_bang";
    //int
    public const string time_tang_toc = "time_tang_toc";
    public const string time_shield = "time_shield";
    public const string time_fire = "time_fire";
    public const string time_hoa_khong_lo = "time_hoa_khong_lo";
    public const string time_x2_score = "time_x2_score";
    public const string time_x2_tien = "time_x2_tien";
    public const string time_nam_cham = "time_nam_cham";
    public const string time_dong_bang = "time_dong_bang";

    public const float timeUpgrade = 2;
    public const string PRICE_DED_PAN = "0.99";
    public const string PRICE_GREEN_PAN = "0.99";
    public const string PRICE_SUPER_PAN = "0.99";
    public const string PRICE_BAT_PAN = "1.99";
    public const string PRICE_INDI_PAN = "1.99";
    public const int free_coin = 2000;
    public const int free_watch = 2000;
    /// <summary>
    /// Unlike the const prices, these are mutable static ints, so runtime code can change them and
    /// every reader sees the current value rather than a compiled-in copy.
    /// </summary>
    public static int combo3Skin = 120000;
    public static int fullUpgrade = 99999;
    public static int price_greenpan = 60000;
    public static int price_superpan = 120000;
    public static int price_batpan = 250000;
    /// <summary>
    /// GameManager reads the saved day, month and year as ints under these keys.
    /// </summary>
    public const string date = "date";
    public const string month = "month";
    public const string year = "year";
    /// <summary>
    /// GameManager reads these into its counters; renaming any such key makes existing saves read
    /// as 0, the PlayerPrefs default for a missing int key.
    /// </summary>
    public const string numberShare = "numberShare";
    public const string numberInvite = "numberInvite";
    public const string numberWatchVideo = "numberWatchVideo";
    public const string numberShareTwitter = "numberShareTwitter";
    /// <summary>
    /// Keys for the meter and coin totals and their _Pass and Recive values; InitScript fills the
    /// last four from totalMetPass_1, totalCoinPass_1 and giftCoin when the stored value is 0.
    /// </summary>
    public const string str_totalMet = "totalMet";
    public const string str_totalCoin = "totalCoin";
    public const string str_totalMet_Pass = "totalMetPass";
    public const string str_totalCoin_Pass = "totalCoinPass";
    public const string str_ReciveMet_Pass = "ReciveMetPass";
    public const string str_ReciveCoin_Pass = "ReciveCoinPass";
    /// <summary>
    /// These are starting values only: InitScript leaves a nonzero stored value alone, so changing
    /// them here does not reach saves that already hold a value.
    /// </summary>
    public const int totalMetPass_1 = 10000;
    public const int totalCoinPass_1 = 10000;
    public const int giftCoin = 5000;
    /// <summary>
    /// GameManager reads this as an int, so a missing key yields 0.
    /// </summary>
    public const string noAds = "NoAds";
    public const int price_like = 200;
    public const string txt_number_like_fanpage = "txt_like_fanpage";
    public const string txt_number_like_twittwer = "txt_like_twitter";
    public const string txt_follow_twitter = "txt_follow_twittwer";
    public const string txt_numberSubYoutube = "Sub_Youtube";
    public const int best_runner = 40000;
    public const int best_collector = 200000;
    public const int total_spend_coins = 50000;
    public const int arch_skill = 200;
    public const int arch_fullUpgrade = 8;
    public const int arch_watchAds = 100;
    public const int arch_invite = 40;
    public const int arch_share = 100;
    public const int coin_sub_gameover = 20;
    /// <summary>
    /// This key contains a space, which PlayerPrefs accepts; GameManager reads it into
    /// total_spend_money.
    /// </summary>
    public const string str_spend_money = "spend money";
    public const string str_rate = "rate_game";
    public const string str_rated = "rated";
    public const string str_number_gameover = "number_gameover";
    public const string str_number_inter = "number_inter";

    //audio
    public const string AUDIO_SOUND_DROP = "SoundDrop";
    public const string AUDIO_SOUND_UP = "SoundUp";
    public const string AUDIO_SOUND_DART = "SoundDart";
    public const string AUDIO_SOUND_PHI_TIEU = "SoundPhiTieu";
    public const string AUDIO_SOUND_NOTICE = "SoundNotice";
    public const string AUDIO_SOUND_RANG_CUA = "SoundRangCua";
    public const string AUDIO_SOUND_ICE = "SoundIce";
    public const string AUDIO_SOUND_NAM_CHAM = "SoundNamCham";
    public const string AUDIO_SOUND_KHONG_LO = "SoundKhongLo";
    public const string AUDIO_SOUND_SPEED = "SoundSpeed";
    public const string AUDIO_SOUND_X2MONEY = "SoundX2Money";
    public const string AUDIO_SOUND_X2SCORE = "SoundX2Score";
    public const string AUDIO_SOUND_FIRE = "SoundFire";
    public const string AUDIO_SOUND_SHIELD = "SoundShield";
    public const string AUDIO_SOUND_BROKE_ICE = "SoundBrokeIce";
    public const string AUDIO_SOUND_FIRE_SHIELD = "SoundFireShield";
    public const string AUDIO_SOUND_BROKE_OBJ = "SoundBrokeObj";
    public const string AUDIO_SOUND_JUMP = "SoundJump";
    public const string AUDIO_SOUND_SKILL = "SoundSkill";
    public const string AUDIO_SOUND_FLY = "SoundFly";
    public const string AUDIO_SOUND_CLOCK = "SoundClock";
    public const string AUDIO_SOUND_DIE = "SoundDie";
    public const string AUDIO_SOUND_GAMEOVER1 = "SoundGameOver1";
    public const string AUDIO_SOUND_GAMEOVER2 = "SoundGameOver2";
    public const string AUDIO_SOUND_ROLL = "SoundRoll";
    public const string AUDIO_SOUND_SAVE_ME = "SoundSaveMe";
    public const string AUDIO_SOUND_GOLD = "SoundGold";
    public const string AUDIO_SOUND_RUN = "SoundRun";
    public const string AUDIO_SOUND_HOME = "SoundHome";
    public const string AUDIO_SOUND_GAME_PLAY = "SoundGamePlay";
    //time use character trial
    public const float TIME_USE_CHARACTOR = 10800;
    //time appear button watch video Popup Gameover
    public const float TIME_WATCH_ADS_REWARD = 300;
    public const string REST_TIME_DED = "restTime";
    public const string REST_TIME_INDIAN = "restTimeDian";

    /// <summary>
    /// GameManager reads CHECK_WATCH_ADS into watchAdsNext and reads TIMES_INVITE into inviteNext.
    /// </summary>
    public const string CHECK_WATCH_ADS = "checkWatch";
    public const string TIME_WATCH_ADS_ST = "TimeWatchAds";
    public const string TIMES_INVITE = "TimesInvite";
    //save time countdown
    public const string TIME_SAVE_DED = "timeSave";
    public const string TIME_SAVE_INDIAN = "timeSaveIndian";
    public const string TIME_SAVE_ADS = "timeSaveAds";
    public const string TIME_SAVE_ADS_CHECK = "timeeeeeee";

    public const string PRICE_COMBO_1_SKIN = "1Skin";
    public const string PRICE_COMBO_3_SKIN = "3Skin";
    public const string PRICE_SALE_OFF = "Sale";
    public const string SKIN_SALE = "SkinSale";

    public const string IS_BUY_COMBO3SKIN = "isBuyCombo3";
    public const string IS_BUY_COMBO1SKIN = "isBuyCombo1";

    public const string TIME_APPEAR_SALE = "timeAppearSale";
    public const string TIME_INVITE_FRIEND = "TimeDownInvite";
    public const string TIMES_SALE = "timesAppearSale";
    public const string LINK_ANDORIOD = "https://play.google.com/store/apps/details?id=YOUR_ANDROID_APP_ID";
    public const string LINK_IOS = "https://itunes.apple.com/us/app/idYOUR_IOS_APP_ID";

    public const string TIME_INVITE_NOW = "InviteTIme";
    public const string TIME_INVITE_NOW_CHECK = "invitecheck";


    //check login facebook
    public const string CHECK_LOGIN = "Login";

    //check enable tips
    public const string IS_CHECK_TUTORIAL = "istutorial";
    public const string IS_CHECK_HELP_SKILL = "Help Skill";

    #region animator player
    /// <summary>
    /// Animator.StringToHash runs once, when the class is first used, so these values cannot be
    /// const. Passing the int id to Animator setters avoids hashing the parameter name on every
    /// call, but each string must still equal the parameter name in the controller.
    /// </summary>
    public static readonly int ANI_ISGROUND = Animator.StringToHash("isGround");
    public static readonly int ANI_ISROLL = Animator.StringToHash("isRoll");
    public static readonly int ANI_ROLL = Animator.StringToHash("Roll");
    public static readonly int ANI_RUN_CRAZY = Animator.StringToHash("isRunCrazy");
    public static readonly int ANI_IS_RUN_DEFAULT = Animator.StringToHash("isRunDefault");
    public static readonly int ANI_IS_DOWN = Animator.StringToHash("isDown");
    public static readonly int ANI_IS_DOUBLE_JUMP = Animator.StringToHash("isDoubleJump");
    public static readonly int ANI_IS_JUMP_DOUBLE = Animator.StringToHash("isJumpDouble");
    public static readonly int ANI_IS_DIE_1 = Animator.StringToHash("isDie1");
    public static readonly int ANI_IS_DIE_2 = Animator.StringToHash("isDie2");
    public static readonly int ANI_IS_DIE_3 = Animator.StringToHash("isDie3");
    public static readonly int ANI_IS_START = Animator.StringToHash("isStart");
    public static readonly int ANI_IS_BAT_FLY = Animator.StringToHash("isBatFly");
    public static readonly int ANI_IS_RIDE = Animator.StringToHash("isRide");
    public static readonly int ANI_IS_UP = Animator.StringToHash("isMovePopUp");
    #endregion

    public const string CHECK_TIME_IN_GAME = "CheckTimeInGame";
    public const string TIME_DAILY_GIFT = "TimeDailyGift";
    public const string NUMBER_JOIN_GAME = "NumberJoinGameConsecutive";
    public const string NUMBER_POWERUP_DAILY = "NUMBER_POWERUP_DAIL";
    /// <summary>
    /// GameManager reads this key into typePowerUpDaily; a missing key gives 0.
    /// </summary>
    public const string TYPE_POWERUP_DAILY = "PowerUpDaily";
    public const string APPEAR_INDIA = "ApperIndiaPan";
    public const string SENT_PUSH = "Send Push";
    public const string CHECK_SHOW_PET = "ShowPet";
    public const string CHECK_FIRST_JOIN = "FIRST_JOIN";
    public const string CHECK_NUMBER_DIE = "CheckDie";
    public const string CHECK_CONDITION_RATE = "CoditionRate";
    public const string CHECK_SHOW_PET_DAILY = "CheckShowPetDaily";
    public const string CHECK_SHOW_ONE_DAY = "CheckSHowOneDay";

    //skin
    public const string CHECK_PURCHASE_DED = "CHECK_PURCHASE_DED";
    public const string CHECK_PURCHASE_INDIPAN = "CHECK_PURCHASE_INDIPAN";
    public const string CHECK_DED_IN_SHOP = "CHECK_DED_IN_SHOP";
    public const string CHECK_INDI_IN_SHOP = "CHECK_INDI_IN_SHOP";

    /// <summary>
    /// This is a public static array of five names and is not readonly, so any code can replace the
    /// array or its entries; an index below 0 or above 4 throws IndexOutOfRangeException.
    /// </summary>
    public static string[] ARR_PLAYER_TRIAL = { "DedPanTrial", "GreenPanTrial", "SuperPanTrial", "BatPanTrial", "IndiaPan" };
    #endregion
}
