using System.Collections.Generic;
using com.miralio.sdkminigame;
using UnityEngine;

/// <summary>
/// Khởi tạo tất cả các thuộc tính game cần nhớ
/// </summary>
public class GameManager
{
    /// <summary>
    /// Plain C# singleton, not a MonoBehaviour. It is created on first access to Instance and kept
    /// for the whole run, across scene loads. The null check has no locking and the field
    /// initializers call PlayerPrefs, so Instance should be first touched from the main thread.
    /// </summary>
    private static GameManager instance;
    public int DestroyEnemyByIce;
    /// <summary>
    /// kiểu nhân vật chính đang đc chọn
    /// </summary>
    public int TypeCharacter = HelperScript.GetTypeCharacter();
    public int ScoreGame = HelperScript.getHighScore();
    public bool isNewScore = false;
    public int MoneyGame = HelperScript.getMoneyGame();
    public bool isTrialCharacter;
    public bool isDestroyEnemy;
    public bool isSkinNamCham;
    public bool isSkinX2_Score = false;
    public bool isSkinX2_Coin;

    public int typeSkin;

    public int typePowerUpInstance;
    public bool isSaveMe;
    /// <summary>
    /// Kích hoạt khi đc chọn ngẫu nhiên nhân vật speedy
    /// </summary>
    public bool isSkillSpecial;
    public bool isPetAppear;
    public bool isSale;
    public bool isPauseGame;
    public bool isPauseTut;
    /// <summary>
    /// loại popup cần hiển thị, 1 là skills, 2 la training, 3 la training
    /// </summary>
    public int typePowerUp;
    public int typePanel;
    public int typePanel_InGame;
    //Tips in game
    public bool isEnableDialog;
    public bool isEnablePannelShare;
    /// <summary>
    /// vẫn check nhân vật đc chọn
    /// </summary>
    public int typeCallBackVideo;
    public bool isLike = false;
    public bool isLoginFollow = false;
    public bool isSubYoutube;
    public bool isTypeShareScreen;
    public bool isHidePopUpGameOver = false;
    public int typeCharacterClick;
    public int skinSpecial;// chamption skin
    public bool isShowAds = false;
    public bool isCheckInvite = false;
    public bool isCheckWatchVideo = false;
    /// <summary>
    /// kiểm tra khi sang game khi show tutorial
    /// </summary>
    public bool isShowLeaderboardDone;
    /// <summary>
    /// control tutorial 0 jum, 1 crawl, 2 skills, 3 powerup
    /// </summary>
    public int indexButtonControl;
    /// <summary>
    /// kiểm tra khi sang game khi show tutorial
    /// </summary>
    public bool isClickBtnUP;
    public bool isClickBtnDown;
    /// <summary>
    /// check tiếp tục chơi tutorial cho onSave
    /// </summary>
    public bool isTutorial;
    public bool isCheckFinishedAds = false;
    /// <summary>
    /// kiểm tra hiển thị quà hằng ngày
    /// </summary>
    public bool isShowDailyGift;
    public int numberJoinGameConsecutive;//kiểm tra join game liên tiếp
    public int numberPowerUpDailyGift;
    public bool isShowPowerUpDaily;//kiểm tra hiển thị powerUp
    public int numberCoinReciveDaily;
    public bool isShowCoin;
    public bool isCheckShowSale;
    /// <summary>
    /// kiểm loại button nhân vật đc chọn để xem qc
    /// </summary>
    public int typeInvite;
    public bool isPetVengerShow;
    public bool isShowPetOtherDay;
    public bool isCheckRestoreSucceed;

    /// <summary>
    /// Null until assigned elsewhere; nothing here creates the list.
    /// </summary>
    public List<UserLeaderBoard> listInfoUser;
    public int numberCoinReviceWhenPlay;
    public int indexLevel;

    #region value save to PlayerPrefs
    /// <summary>
    /// These three are plain defaults, not read from PlayerPrefs despite the region name.
    /// </summary>
    public float gameSpeed = 6;
    public int numberHurt = 1;
    public int priceTrial = 200;

    /// <summary>
    /// The initializers below read PlayerPrefs once, when Instance is first created; a missing key
    /// gives 0. Later PlayerPrefs writes do not refresh these fields, and changing a field does not
    /// save it, so code that updates one has to update the other.
    /// </summary>
    public float timeSkinNamCham = PlayerPrefs.GetFloat(ConstanceTag.time_nam_cham);
    public float timeSkinFire = PlayerPrefs.GetFloat(ConstanceTag.time_fire);
    public float timeSkinFast = PlayerPrefs.GetFloat(ConstanceTag.time_tang_toc);
    public float timeSkinShield = PlayerPrefs.GetFloat(ConstanceTag.time_shield);
    public float timeSkinIce = PlayerPrefs.GetFloat(ConstanceTag.time_dong_bang);
    public float timex2_tien = PlayerPrefs.GetFloat(ConstanceTag.time_x2_tien);
    public float time_x2Score = PlayerPrefs.GetFloat(ConstanceTag.time_x2_score);
    public float time_hoa_khong_lo = PlayerPrefs.GetFloat(ConstanceTag.time_hoa_khong_lo);
    /// <summary>
    /// Reads 0 both when never stored and when stored as 0.
    /// </summary>
    public int typePowerUpDaily = PlayerPrefs.GetInt(ConstanceTag.TYPE_POWERUP_DAILY);
    public int price_tang_toc = PlayerPrefs.GetInt(ConstanceTag.txt_tang_toc);
    public int price_shield = PlayerPrefs.GetInt(ConstanceTag.txt_shield);
    public int price_fire = PlayerPrefs.GetInt(ConstanceTag.txt_fire);
    public int price_hoa_khong_lo = PlayerPrefs.GetInt(ConstanceTag.txt_hoa_khong_lo);
    public int price_x2_score = PlayerPrefs.GetInt(ConstanceTag.txt_x2_score);
    public int price_x2_tien = PlayerPrefs.GetInt(ConstanceTag.txt_x2_tien);
    public int price_nam_cham = PlayerPrefs.GetInt(ConstanceTag.txt_nam_cham);
    public int price_dong_bang = PlayerPrefs.GetInt(ConstanceTag.txt_dong_bang);

    public bool isOnSound = true;
    public bool isOnMusic = true;

    //event call back video
    public int typeEventCallBack = 1;

    //save date score the best
    public int date = PlayerPrefs.GetInt(ConstanceTag.date);
    public int month = PlayerPrefs.GetInt(ConstanceTag.month);
    public int year = PlayerPrefs.GetInt(ConstanceTag.year);

    //Number coin to event
    public int numberShare = PlayerPrefs.GetInt(ConstanceTag.numberShare);
    public int numberInvite = PlayerPrefs.GetInt(ConstanceTag.numberInvite);
    public int inviteNext = PlayerPrefs.GetInt(ConstanceTag.TIMES_INVITE);
    public int numberWatchVideo = PlayerPrefs.GetInt(ConstanceTag.numberWatchVideo);
    public int numberShareTwittwer = PlayerPrefs.GetInt(ConstanceTag.numberShareTwitter);

    //event meter
    public int TotalMet = PlayerPrefs.GetInt(ConstanceTag.str_totalMet);
    public int TotalCoin = PlayerPrefs.GetInt(ConstanceTag.str_totalCoin);

    public int TotalMetPass = PlayerPrefs.GetInt(ConstanceTag.str_totalMet_Pass);
    public int TotalCoinPass = PlayerPrefs.GetInt(ConstanceTag.str_totalCoin_Pass);

    public int ReciveCoinMetPass = PlayerPrefs.GetInt(ConstanceTag.str_ReciveMet_Pass);
    public int ReciveCoinPassCoin = PlayerPrefs.GetInt(ConstanceTag.str_ReciveCoin_Pass);

    /// <summary>
    /// Kept as an int because PlayerPrefs has no bool type.
    /// </summary>
    public int noAds = PlayerPrefs.GetInt(ConstanceTag.noAds);
    public int numberlike_fanpage = PlayerPrefs.GetInt(ConstanceTag.txt_number_like_fanpage);
    public int numberfollow_tweet = PlayerPrefs.GetInt(ConstanceTag.txt_number_like_twittwer);
    public int total_spend_money = PlayerPrefs.GetInt(ConstanceTag.str_spend_money);
    public int number_remind_rate = PlayerPrefs.GetInt(ConstanceTag.str_rate);
    public int remind_rated = PlayerPrefs.GetInt(ConstanceTag.str_rated);
    public int number_subYoutube = PlayerPrefs.GetInt(ConstanceTag.txt_numberSubYoutube);
    public bool isShareSubCoin = true;

    public int watchAdsNext = PlayerPrefs.GetInt(ConstanceTag.CHECK_WATCH_ADS);

    public int number_gameover = PlayerPrefs.GetInt(ConstanceTag.str_number_gameover);

    public int number_Inter = PlayerPrefs.GetInt(ConstanceTag.str_number_inter);

    //ID for user Facebook
    public string MyIdFacebook = string.Empty;

    /// <summary>
    /// kiểm tra tỉ số để load long leadb
    /// </summary>
    public bool isCheckCompareScore = true;

    #endregion
    //listener ads
    public int indexAds = 5;

    //play continues
    public bool isContinus = true;

    // check load ads
    public bool isLoad = true;

    // ẩn IndiPan
    public bool isHideIndiaPan = true;

    public bool isShowPet = true;
    // type panel nhận phần thưởng 1 là coin, 2 là ddấu chân, 3 là là kiếm
    public int typeShowReward = 3;

    /// <summary>
    /// Private, so the only way to get an instance is Instance.
    /// </summary>
    private GameManager()
    {

    }
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
