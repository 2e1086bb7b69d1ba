using CA;

namespace SelbeDor.Onboarding.FirstTimes
{
    /// <summary>
    /// First-time onboarding event sent as "Onboarding / FirstTimes / RunsPassed10".
    /// </summary>
    public class RunsPassed10 : AnalyticsLabel<RunsPassed10>
    {
        public static void LogEvent()
        {
            LogEvent("Onboarding", "FirstTimes");
        }
    }
}
