/*
 * Counts down a 12-hour wait for the daily bonus and starts the bonus mode. StartTimer stores the
 * current local time in PlayerPrefs as six integer keys. Start reads that time back, and Update
 * shows the time left until that moment plus twelve hours as HH:MM:SS. When the wait is over, or
 * no time was ever stored, EnableOut is called on the lock object. StartDailyBonus sets the game
 * mode and car on GameManager and loads the loading scene in the background.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using SmartLocalization;

public class DailyBonusTimer : MonoBehaviour {

    public FadeUI lockObj;
    public Text timerText;
    DateTime startData;
	// Use this for initialization
	void Start ()
    {
        if (PlayerPrefs.HasKey("DailyBonus/Year"))
        {
            startData = GetTimeStart();
            if((DateTime.Now - startData).TotalSeconds <= 1)
            {
                lockObj.EnableOut();
                print("start end time");
            }
        }
        else
        {
            lockObj.EnableOut();
        }

    }

    /// <summary>
    /// Length of the wait in hours, which Update adds to the stored start time.
    /// </summary>
    float hours = 12;

    public static void StartTimer()
    {
        DateTime now = DateTime.Now;

        PlayerPrefs.SetInt("DailyBonus/Year", now.Year);
        PlayerPrefs.SetInt("DailyBonus/Month", now.Month);
        PlayerPrefs.SetInt("DailyBonus/Day", now.Day);
        PlayerPrefs.SetInt("DailyBonus/Hour", now.Hour);
        PlayerPrefs.SetInt("DailyBonus/Minute", now.Minute);
        PlayerPrefs.SetInt("DailyBonus/Second", now.Second);
        print("Start daily bonus timer");
    }

    DateTime GetTimeStart()
    {
        // Rebuilt to the second from the six keys that StartTimer writes; fractions of a second
        // are not stored.
        DateTime start = new DateTime( PlayerPrefs.GetInt("DailyBonus/Year"),
                                       PlayerPrefs.GetInt("DailyBonus/Month"),
                                       PlayerPrefs.GetInt("DailyBonus/Day"),
                                       PlayerPrefs.GetInt("DailyBonus/Hour"),
                                       PlayerPrefs.GetInt("DailyBonus/Minute"),
                                       PlayerPrefs.GetInt("DailyBonus/Second"));
        return start;
    }
    
	void Update ()
    {
        if (PlayerPrefs.HasKey("DailyBonus/Year"))
        {
            DateTime end = startData;
            // Example: a start at 08:00 with the time now 15:30 leaves 4:30:00. At one second or
            // less, the lock is released and this component stops updating.
            TimeSpan difference = end.AddHours(hours) - DateTime.Now;
            if (difference.TotalSeconds <= 1)
            {
                lockObj.EnableOut();
                enabled = false;
            }
            else
            {
                timerText.text = GetFormat(difference.Hours, difference.Minutes, difference.Seconds);
            }

        }
    }

    string GetFormat(int hours, int min, int sec)
    {
        // Pads each part to two digits, so 4, 30 and 5 become 04:30:05.
        string text = (hours > 9 ?  "" + hours : "0" + hours) + ":" +
                      (min > 9 ?  "" + min : "0" + min) + ":" +
                      (sec > 9 ?  "" + sec : "0" + sec);
        return text;
        
    }

    AsyncOperation async;
    public void StartDailyBonus()
    {
        // Once a load has started, further presses do nothing.
        if (async != null)
        {
            return;
        }
        PlayerPrefs.DeleteKey("UsedSecondChanse");
        PlayerPrefs.SetInt("FirstGamePlayed", 1);
        GameManager.Instance.currentGameMode = GameManager.GameMode.DailyBonus;
        GameManager.Instance.currentPlayerCar = CarManager.Instance.currentCar;
        PlayerPrefs.SetString("LoadLevelName", "DailyMission");
        // The loading scene finds the scene to open under the LoadLevelName key set just above.
        async = Application.LoadLevelAsync("LoadingScene");
        

    }
}
