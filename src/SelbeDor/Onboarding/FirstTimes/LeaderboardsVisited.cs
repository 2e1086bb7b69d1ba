using CA;

namespace SelbeDor.Onboarding.FirstTimes
{
    /// <summary>
    /// First-time onboarding event sent as "Onboarding / FirstTimes / LeaderboardsVisited".
    /// </summary>
    public class LeaderboardsVisited : AnalyticsLabel<LeaderboardsVisited>
    {
        public static void LogEvent()
        {
            LogEvent("Onboarding", "FirstTimes");
        }
    }
}
