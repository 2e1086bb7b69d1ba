// Stand-in for the analytics library's free-text label; every label kind sends through it, one log line per event.
namespace CA
{
    public abstract class AnalyticsLabelCustom
    {
        protected static string GetAnalyticsOrder(int value)
        {
            return value.ToString();
        }

        protected static void LogEvent(string category, string action, string label)
        {
            UnityEngine.Debug.Log("analytics: " + category + " / " + action + " / " + label);
        }

        protected static void LogEvent(string category, string action, string label, int value)
        {
            LogEvent(category, action, label + " [" + value + "]");
        }

        /// <summary>Index of the last bound at or below value (0 below the first).</summary>
        protected static int BucketOf(int[] buckets, int value)
        {
            int i = buckets.Length - 1;
            while (i > 0 && value < buckets[i])
            {
                i--;
            }
            return i;
        }
    }
}
