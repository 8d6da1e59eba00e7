/*
 * Resets the daily reward allowances once per calendar day, when the component starts. setDate
 * takes today's day, month and year from the invariant-culture date string and compares them with
 * the values held in GameManager.Instance. If the stored date is all zero or differs from today,
 * it stores today and sets the share, invite, video and Twitter counts to 1, 2, 5 and 1. On a
 * matching date it sets only the Twitter count back to 1. Every value is written both to
 * GameManager and to PlayerPrefs.
 */
using Sample;
using System;
using System.Globalization;
using UnityEngine;

public class CheckDate : MonoBehaviour
{
    /// <summary>
    /// Scratch strings filled by setDate: the full date-time text, its space-separated halves, and
    /// the month/day/year pieces.
    /// </summary>
    private string date;
    private string[] dateAndTime;
    private string[] dateParts;
    void Start()
    {
        setDate();
    }

    void setDate()
    {
        // The date is read by splitting the invariant culture's DateTime string on spaces and then
        // '/'. Indexes 0, 1 and 2 are month, day and year, whatever the device's culture.
        date = DateTime.Now.ToString(CultureInfo.InvariantCulture);
        // The invariant format puts the date before the first space and the time after it, so
        // element 0 holds only the month/day/year text.
        dateAndTime = date.Split(' ');
        dateParts = dateAndTime[0].Split('/');
        // check reset date
        if (GameManager.Instance.date == 0 && GameManager.Instance.month == 0 && GameManager.Instance.year == 0)
        {
            // luu ngay va gia tri so luong khi reset
            GameManager.Instance.date = int.Parse(dateParts[1]);
            // Each GameManager value is mirrored into PlayerPrefs so the stored day and counts
            // survive a restart.
            PlayerPrefs.SetInt("date", GameManager.Instance.date);
            GameManager.Instance.month = int.Parse(dateParts[0]);
            PlayerPrefs.SetInt("month", GameManager.Instance.month);
            GameManager.Instance.year = int.Parse(dateParts[2]);
            PlayerPrefs.SetInt("year", GameManager.Instance.year);
            // These are the fixed daily allowances that both reset paths restore.
            GameManager.Instance.numberShare = 1;
            PlayerPrefs.SetInt("numberShare", 1);
            GameManager.Instance.numberInvite = 2;
            PlayerPrefs.SetInt("numberInvite", 2);
            GameManager.Instance.numberWatchVideo = 5;
            PlayerPrefs.SetInt("numberWatchVideo", 5);
            GameManager.Instance.numberShareTwittwer = 1;
            PlayerPrefs.SetInt("numberShareTwitter", 1);
        }
        else
        {   // check ngay
            // The pieces are compared after int.Parse, so a zero-padded "07" matches a stored 7.
            if (GameManager.Instance.date == int.Parse(dateParts[1]) && GameManager.Instance.month == int.Parse(dateParts[0]) && GameManager.Instance.year == int.Parse(dateParts[2]))
            {
                // bo sung twitter
                GameManager.Instance.numberShareTwittwer = 1;
                PlayerPrefs.SetInt("numberShareTwitter", 1);
            }
            else
            {
                // luu ngay va gia tri so luong khi reset
                GameManager.Instance.date = int.Parse(dateParts[1]);
                // A new day repeats the first-run reset, storing today and restoring all four
                // counts.
                PlayerPrefs.SetInt("date", GameManager.Instance.date);
                GameManager.Instance.month = int.Parse(dateParts[0]);
                PlayerPrefs.SetInt("month", GameManager.Instance.month);
                GameManager.Instance.year = int.Parse(dateParts[2]);
                PlayerPrefs.SetInt("year", GameManager.Instance.year);
                GameManager.Instance.numberShare = 1;
                PlayerPrefs.SetInt("numberShare", 1);
                GameManager.Instance.numberInvite = 2;
                PlayerPrefs.SetInt("numberInvite", 2);
                GameManager.Instance.numberWatchVideo = 5;
                PlayerPrefs.SetInt("numberWatchVideo", 5);
                GameManager.Instance.numberShareTwittwer = 1;
                PlayerPrefs.SetInt("numberShareTwitter", 1);
            }
        }
    }
}
