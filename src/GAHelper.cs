/*
 * Sends daily, per-session and retention analytics from a singleton and keeps the time of the last
 * daily report in PlayerPrefs. Awake compares that stored time with now and sets IsNextDay once a
 * day or more has passed, then moves the stamp to now. Start then sends the daily performance and
 * time-ratio events only when that flag is set. Session and retention events are sent on demand.
 */
using System;
using UnityEngine;
using SelbeDor;

public class GAHelper : SA_Singleton<GAHelper> 
{
    private const string LAST_TIME_ONCE_DAY_REPORTED_KEY = "GA_HELPER_LAST_TIME_ONCE_DAY_REPORTED";   

    private int dollarsSpentReported;
    private int dollarsInQueue = 0;

    private Coroutine dollarsQueueCor = null;

    public bool WasEverReported { get { return PlayerPrefs.HasKey(LAST_TIME_ONCE_DAY_REPORTED_KEY); } }
    public bool IsNextDay { get; set; }

    /// <summary>
    /// The stamp is saved as the DateTime's string form and read back with DateTime.Parse. If no
    /// stamp exists yet, reading it writes the current time first, so the first launch counts as
    /// zero days elapsed.
    /// </summary>
    DateTime lastTimeOnceDayReported
    {
        get
        {
            if (!PlayerPrefs.HasKey(LAST_TIME_ONCE_DAY_REPORTED_KEY))
            {
                lastTimeOnceDayReported = DateTime.Now;
                return lastTimeOnceDayReported;
            }
            else
            {
                return DateTime.Parse(PlayerPrefs.GetString(LAST_TIME_ONCE_DAY_REPORTED_KEY));
            }
        }
        set
        {            
            PlayerPrefs.SetString(LAST_TIME_ONCE_DAY_REPORTED_KEY, value.ToString());
        }
    }   

    void Awake()
    {
        CheckIfNextDay();
    }

    void Start()
    {   
        TryReportOnceADay();
    }
	
	public void ReportRetention(int days)
	{
        string analyticsOrder = CommonMethods.GetSelbeDorOrder(days);

        PlayerInfo.Retention.Days.LogEvent(analyticsOrder);
	}       

	public void ReportOnceASession()
	{
        // The accumulated time is logged before it is cleared, so the next session counts from
        // zero.
        PlayerInfo.Gameplay.SessionTime.LogEvent(PlayerPrefsAdapter.SessionTime);
        PlayerPrefsAdapter.SessionTime = 0;
	}

    void CheckIfNextDay()
    {
        // Example: a stamp 25 hours old gives TotalDays of about 1.04, so the flag is set and the
        // stamp moves to now.
        if ((DateTime.Now - lastTimeOnceDayReported).TotalDays >= 1)
        {
            IsNextDay = true;
            lastTimeOnceDayReported = DateTime.Now;            
        }
    }

    void TryReportOnceADay()
    {
        if (!WasEverReported)
        {
            lastTimeOnceDayReported = DateTime.Now;
        }

        if (IsNextDay)
            ReportOnceADay();
    }

    void ReportOnceADay()
    {        
        PlayerPerformance.Record.LogAll(PlayerData.Instance.GetRecordScore());
        PlayerPerformance.TotalDistance.LogAll(PlayerData.Instance.GetTotalScore());

        // This is the percentage of in-app time spent in gameplay; for example, 30 of 120 minutes
        // gives 25.
        PlayerInfo.TimeRatio.GameplayTimeToTotalTime.LogEvent(
            Mathf.RoundToInt((float)(100 * PlayerPrefsAdapter.TotalGameplayTime.TotalMinutes / PlayerPrefsAdapter.TotalTimeInApp.TotalMinutes)));
    }    
}
