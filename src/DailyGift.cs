/*
 * Decides at launch whether the player gets a daily gift and what it is. Start launches a
 * server-time request and a 5-second timeout that race each other: whichever finishes first stops
 * the other, runs CheckTimeDaily with the server time or the device clock, and loads the Menu
 * scene. CheckTimeDaily compares that time with the stored join time to extend or reset the
 * consecutive-day streak, and on a new day RandomItemDaily rolls coins or a power-up into
 * GameManager. A second request and timeout pair, this one 7 seconds, looks up the country code
 * once and caches the answer in "ApperIndiaPan".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using com.miralio.sdkminigame;
public class DailyGift : MonoBehaviour
{
    /// <summary>
    /// Shape of the JSON returned by the IP lookup; only the country-code field is read.
    /// </summary>
    public class IpGeolocationInfo
    {
        public string YourFuckingIPAddress;
        public string YourFuckingLocation;
        public string YourFuckingHostname;
        public string YourFuckingISP;
        public string YourFuckingTorExit;
        public string YourFuckingCountryCode;
    }
    /// <summary>
    /// Handles of the running coroutines, kept so that each request and its timeout can stop the
    /// other.
    /// </summary>
    private IEnumerator CheckDailyGift;
    private IEnumerator CheckTimeOut;
    private IEnumerator CheckCountryCode;
    private IEnumerator CheckTimeOutCountryCode;
    private const string stringCountryCodeIndia = "IN";

    void Awake() {
        // The pet-offer day check runs only when "FIRST_JOIN" is 1, and it always uses the device
        // clock.
        if (PlayerPrefs.GetInt("FIRST_JOIN") == 1)
        {
            CheckShowAdsPet(DateTime.Now.ToString());
        }
    }
    void Start() {
        CheckDailyGift = CheckDaily();
        StartCoroutine(CheckDailyGift);
        CheckTimeOut = TimeOut();
        StartCoroutine(CheckTimeOut);

        // The cached lookup result: 0 (never set) means unknown and starts the lookup, 1 means the
        // country matched, and 2 means it did not, so nothing starts.
        int indiaPanIndex = PlayerPrefs.GetInt("ApperIndiaPan");
        if (indiaPanIndex == 1)
        {
            GameManager.Instance.isHideIndiaPan = false;
        }else if (indiaPanIndex == 0)
        {
            CheckCountryCode = CheckCountryCodeIndian();
            StartCoroutine(CheckCountryCode);
            CheckTimeOutCountryCode = CheckTimeOutCountryCodeIndian();
            StartCoroutine(CheckTimeOutCountryCode);
        }
        // StartCoroutine runs CheckDaily and TimeOut only up to their first yield, so the saved
        // streak is loaded here before CheckTimeDaily later updates it.
        GameManager.Instance.numberJoinGameConsecutive = HelperScript.GetNumberJoinGame();
    }

    IEnumerator CheckDaily()
    {
        WWW requestDaily = new WWW("https://script.google.com/macros/s/SCRIPT_ID_PLACEHOLDER/exec");
        yield return requestDaily;
        // On error the timeout keeps running, so five seconds after Start the day is still
        // evaluated with the device clock and the menu loads; that run can set isShowDailyGift
        // back to true.
        if (string.IsNullOrEmpty(requestDaily.error))
        {
            var original_data = Encoding.UTF8.GetString(requestDaily.bytes);
            Debug.Log("Request daily "+original_data);
            CheckTimeDaily(original_data);
            // Stopping the timeout keeps the Menu scene from being loaded a second time.
            if (CheckTimeOut != null)
            {
                StopCoroutine(CheckTimeOut);
            }
            LoadLevel.LoadScene("Menu");
        }
        else
        {
            Debug.Log("Request daily " + requestDaily.error);
            GameManager.Instance.isShowDailyGift = false;
        }
    }
   
    private void CheckTimeDaily(string stringTime)
    {  //datetime now is Current time: when user opens the game
        DateTime timeNow = DateTime.Parse(stringTime);

        //string of the time the user first played the game : loaded from player prefs which stores the time stamp when the game plays first time
        string stringFirstTimePlayed = HelperScript.GetTimeJoinGame();

        //if time first played not set:
        //set time first played to Current time
        //Set ShowDailyGift to ture: Will show Daily Gift popup 
        if (stringFirstTimePlayed.Equals(string.Empty))
        {
            HelperScript.SetTimeJoinGame(stringTime);
            GameManager.Instance.isShowDailyGift = true;
            GameManager.Instance.numberJoinGameConsecutive = 1;
            RandomItemDaily();
        }
        // Once a first play is recorded above, the stored date is today, so days is below 1 and
        // neither branch below rolls again. Days are counted from midnight of the stored date, not
        // from its exact time. Example: stored at 22:00 and now 09:00 the next day gives 33 h =
        // 1.375 days, so the streak goes up by one; now 01:00 two days later gives 49 h = 2.04
        // days, so the streak resets to 1.
        DateTime parseTime = DateTime.Parse(HelperScript.GetTimeJoinGame());
        DateTime parseDateTime = new DateTime(parseTime.Year, parseTime.Month, parseTime.Day, 0, 0, 0);

        long ticksTimeNow = timeNow.Ticks;
        long parseTimeTicks = parseDateTime.Ticks;
        long ticksTimeEnough = ticksTimeNow - parseTimeTicks;
        TimeSpan time = new TimeSpan(ticksTimeEnough);
        double days = time.TotalDays;
        Debug.Log("----------CheckTimeDaily-----------" + days);
        
        // Two or more days means at least one calendar day was skipped, so the streak starts again
        // at 1.
        if (days >= 2)
        {
            HelperScript.SetTimeJoinGame(stringTime);
            GameManager.Instance.numberJoinGameConsecutive = 1;
            GameManager.Instance.isShowDailyGift = true;
            RandomItemDaily();
        }
        else if (days >= 1)
        {
            HelperScript.SetTimeJoinGame(stringTime);
            GameManager.Instance.numberJoinGameConsecutive = GameManager.Instance.numberJoinGameConsecutive + 1;
            GameManager.Instance.isShowDailyGift = true;
            RandomItemDaily();
        }

        // The streak is saved on every call, even when no new day began.
        HelperScript.SetNumberJoinGame(GameManager.Instance.numberJoinGameConsecutive);
    }

    //If we didn't receive data from authority server then we used mobile time local
    //Time Out if we didn't recive time from authority
    IEnumerator TimeOut()
    {
        // After five seconds the unfinished request is abandoned and the device clock stands in
        // for the server time.
        yield return new WaitForSeconds(5);
        if (CheckDailyGift != null)
        {
            StopCoroutine(CheckDailyGift);
        }
        CheckTimeDaily(DateTime.Now.ToString());
        LoadLevel.LoadScene("Menu");
    }

    /// <summary>
    /// Random.Range with ints excludes its maximum. Day 1 gives 10–60 coins in steps of 10 and day
    /// 2 gives 70–130. From day 3 a coin flip (1 or 2) gives either 130–200 coins or one power-up
    /// of type 1 to 8. Coins are added to MoneyGame and saved at once, and isShowCoin tells the
    /// gift box which result to show.
    /// </summary>
    private void RandomItemDaily()
    {
        switch (GameManager.Instance.numberJoinGameConsecutive)
        {
            case 1:
                GameManager.Instance.numberCoinReciveDaily = UnityEngine.Random.Range(1, 7);
                GameManager.Instance.numberCoinReciveDaily *= 10;
                GameManager.Instance.MoneyGame += GameManager.Instance.numberCoinReciveDaily;
                HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);

                GameManager.Instance.isShowCoin = true;
                break;
            case 2:
                GameManager.Instance.numberCoinReciveDaily = UnityEngine.Random.Range(7, 14);
                GameManager.Instance.numberCoinReciveDaily *= 10;
                GameManager.Instance.MoneyGame += GameManager.Instance.numberCoinReciveDaily;
                HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);

                GameManager.Instance.isShowCoin = true;
                break;
            default:
                if (UnityEngine.Random.Range(1, 3) == 1)
                {
                    GameManager.Instance.numberCoinReciveDaily = UnityEngine.Random.Range(13, 21);
                    GameManager.Instance.numberCoinReciveDaily *= 10;
                    GameManager.Instance.MoneyGame += GameManager.Instance.numberCoinReciveDaily;
                    HelperScript.setMoneyGame(GameManager.Instance.MoneyGame);
                    GameManager.Instance.isShowCoin = true;
                }
                else
                {
                    GameManager.Instance.typePowerUpDaily = UnityEngine.Random.Range(1, 9);
                    GameManager.Instance.isShowCoin = false;
                    GameManager.Instance.numberPowerUpDailyGift = 1;
                    HelperScript.SetNumberPowerUpDaily(1);
                    GameManager.Instance.isShowPowerUpDaily = true;
                }
                break;
        }
    }
    /// <summary>
    /// On success the result is saved and the timeout is stopped. On error nothing is saved, so
    /// "ApperIndiaPan" stays 0 and the lookup runs again on the next launch.
    /// </summary>
    IEnumerator CheckCountryCodeIndian()
    {
        WWW requestCountryCode = new WWW("https://wtfismyip.com/json");
        yield return requestCountryCode;
        if (string.IsNullOrEmpty(requestCountryCode.error))
        {
            var original_data = Newtonsoft.Json.JsonConvert.DeserializeObject<IpGeolocationInfo>(requestCountryCode.text);
            Debug.Log("Country Code: " + original_data.YourFuckingCountryCode);
            if (original_data.YourFuckingCountryCode.Equals(stringCountryCodeIndia))
            {
                GameManager.Instance.isHideIndiaPan = false;
                PlayerPrefs.SetInt("ApperIndiaPan", 1);
                Debug.Log("IndianPan available");
            }
            else
            {
                // A non-matching country is stored as 2 so later launches skip the lookup;
                // isHideIndiaPan is left unchanged.
                PlayerPrefs.SetInt("ApperIndiaPan", 2);
            }
            if (CheckTimeOutCountryCode != null)
            {
                StopCoroutine(CheckTimeOutCountryCode);
            }
        }
        else
        {
            Debug.Log("Get Country code error: " + requestCountryCode.error);
        }

    }
    IEnumerator CheckTimeOutCountryCodeIndian()
    {
        // After seven seconds an unfinished lookup is abandoned without saving anything.
        yield return new WaitForSeconds(7);
        if (CheckCountryCode != null)
        {
            StopCoroutine(CheckCountryCode);
        }

    }
    /// <summary>
    /// Uses the same midnight-based day count as CheckTimeDaily, but for the pet offer. On the
    /// first check, or once a day has passed, it sets isShowPetOtherDay, stores the current time
    /// and resets "CheckSHowOneDay" to 0.
    /// </summary>
    private void CheckShowAdsPet(string stringTime)
    {
        DateTime timeNow = DateTime.Parse(stringTime);
        string stringFirstCheckShowPetDaily = PlayerPrefs.GetString("CheckShowPetDaily");

        if (stringFirstCheckShowPetDaily.Equals(string.Empty))
        {
            GameManager.Instance.isShowPetOtherDay = true;
            PlayerPrefs.SetString("CheckShowPetDaily", stringTime);
            PlayerPrefs.SetInt("CheckSHowOneDay", 0);
        }
        DateTime parseTime = DateTime.Parse(PlayerPrefs.GetString("CheckShowPetDaily"));
        DateTime parseDateTime = new DateTime(parseTime.Year, parseTime.Month, parseTime.Day, 0, 0, 0);

        long ticksTimeNow = timeNow.Ticks;
        long parseTimeTicks = parseDateTime.Ticks;
        long ticksTimeEnough = ticksTimeNow - parseTimeTicks;
        TimeSpan time = new TimeSpan(ticksTimeEnough);
        double days = time.TotalDays;

        if (days >= 1)
        {
            PlayerPrefs.SetString("CheckShowPetDaily", stringTime);
            GameManager.Instance.isShowPetOtherDay = true;
            PlayerPrefs.SetInt("CheckSHowOneDay", 0);
        }
    }
}
