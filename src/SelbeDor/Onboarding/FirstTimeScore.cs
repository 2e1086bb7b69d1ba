using CA;

namespace SelbeDor.Onboarding
{
    /// <summary>
    /// Onboarding event sent as "Onboarding / FirstTimeScore / Score [value]".
    /// </summary>
    public class FirstTimeScore : AnalyticsAction<FirstTimeScore>
    {
        public class Score : AnalyticsLabel<Score>
        {
            public static void LogEvent(int score)
            {
                LogEvent("Onboarding", ActionName, score);
            }
        }
    }
}
