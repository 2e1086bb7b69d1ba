using CA;

namespace SelbeDor.Onboarding.FirstTimes
{
    /// <summary>
    /// First-time onboarding event sent as "Onboarding / FirstTimes / RunStarted".
    /// </summary>
    public class RunStarted : AnalyticsLabel<RunStarted>
    {
        public static void LogEvent()
        {
            LogEvent("Onboarding", "FirstTimes");
        }
    }
}
