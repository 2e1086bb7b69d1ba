using CA;

namespace SelbeDor.Onboarding.FirstTimes
{
    /// <summary>
    /// First-time onboarding event sent as "Onboarding / FirstTimes / RunsPassed5".
    /// </summary>
    public class RunsPassed5 : AnalyticsLabel<RunsPassed5>
    {
        public static void LogEvent()
        {
            LogEvent("Onboarding", "FirstTimes");
        }
    }
}
