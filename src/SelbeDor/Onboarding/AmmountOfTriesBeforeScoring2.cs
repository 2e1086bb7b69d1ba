using CA;

namespace SelbeDor.Onboarding
{
    /// <summary>
    /// Onboarding event sent as "Onboarding / AmmountOfTriesBeforeScoring2 / Ammount [value]".
    /// </summary>
    public class AmmountOfTriesBeforeScoring2 : AnalyticsAction<AmmountOfTriesBeforeScoring2>
    {
        public class Ammount : AnalyticsLabel<Ammount>
        {
            public static void LogEvent(int tries)
            {
                LogEvent("Onboarding", ActionName, tries);
            }
        }
    }
}
