// Stand-in for the analytics library's distribution label: "Count:4-6" for the bucket holding the value, "Count:35+" past the last.
namespace CA
{
    public abstract class AnalyticsLabelDistribution : AnalyticsLabelCustom
    {
        protected static void LogEvent(string category, string action, int[] buckets, int value)
        {
            int i = BucketOf(buckets, value);
            string range = i == buckets.Length - 1 ? buckets[i] + "+" : buckets[i] + "-" + buckets[i + 1];
            LogEvent(category, action, "Count:" + range, value);
        }
    }
}
