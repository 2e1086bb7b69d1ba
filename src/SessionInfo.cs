/*
 * Tracks one run's coins and score in AntiHackInt holders and raises the static
 * OnSessionDataChanged after each change. AddCoin also adds one to the player's saved coin total.
 * RefreshTotalDistance stores a new record and may report it to the BEST leaderboard. It also logs
 * one-time score events, then adds the run's score to the saved total and reports that total.
 */
using System;
using SelbeDor.Onboarding;
using SelbeDor.Onboarding.FirstTimes;
using CrimsonPlugins;

public class SessionInfo : ISessionInfo
{
    /// <summary>
    /// Starts with an empty handler so it can be invoked without a null check. Assigning to it
    /// instead of using += replaces every existing handler.
    /// </summary>
    public static Action<ISessionInfo> OnSessionDataChanged = (a) => { };

    private AntiHackInt sessionCoins;

    private AntiHackInt sessionScore;

    public SessionInfo()
    {
        sessionCoins = new AntiHackInt();
        sessionScore = new AntiHackInt();

        Restart();
    }

    public int SessionCoins
    {
        get
        {
            return sessionCoins.p_value;
        }

        set
        {
            sessionCoins.p_value = value;
        }
    }

    public int SessionScore
    {
        get
        {
            return sessionScore.p_value;
        }

        set
        {
            sessionScore.p_value = value;
        }
    }

    public void Restart()
    {
        SessionCoins = 0;
        SessionScore = 0;
        OnSessionDataChanged(this);
    }

    public void AddCoin()
    {
        SessionCoins++;
        PlayerData.Instance.SetCoinsCount(PlayerData.Instance.GetCoinsCount() + 1);
        OnSessionDataChanged(this);
    }

    public void AddScore()
    {
        SessionScore++;
        OnSessionDataChanged(this);
    }

    public void RefreshTotalDistance()
    {
        int record = PlayerData.Instance.GetRecordScore();

        if (SessionScore > record)
        {
            PlayerData.Instance.SetRecordScore(SessionScore);

            
            TopRecordBounds bounds = new TopRecordBounds();

            // The record is reported to BEST only when the score is below a value drawn at random
            // between the TopRecordBounds limits.
            bool winnTop = SessionScore < UnityEngine.Random.Range(bounds.LowerBound, bounds.UpperBound);
            
            if (winnTop)
            {
                RankingCloudAdapter.Instance.p_rankingInstance.ReportScore(RCLeaderboard.BEST, SessionScore);
            }

            // The flag is set right after logging, so these events fire only the first time a
            // record of 2 or more is stored.
            if(SessionScore >= 2 && !PlayerPrefsAdapter.HasReportedMinScore)
            {
                ScoredMin2.LogEvent();
                AmmountOfTriesBeforeScoring2.Ammount.LogEvent(PlayerPrefsAdapter.TotalRunStartTimes);
                PlayerPrefsAdapter.HasReportedMinScore = true;
            }
        }

        // Runs after every call, whether or not a record was set.
        PlayerData.Instance.SetTotalScore(PlayerData.Instance.GetTotalScore() + SessionScore);
        RankingCloudAdapter.Instance.p_rankingInstance.ReportScore(RCLeaderboard.TOTAL, PlayerData.Instance.GetTotalScore());
    }
}
