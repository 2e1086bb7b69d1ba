using CA;

namespace SelbeDor.Onboarding.FirstTimes
{
    /// <summary>
    /// First-time onboarding event sent as "Onboarding / FirstTimes / RunsPassed20".
    /// </summary>
    public class RunsPassed20 : AnalyticsLabel<RunsPassed20>
    {
        public static void LogEvent()
        {
            LogEvent("Onboarding", "FirstTimes");
        }
    }
}
