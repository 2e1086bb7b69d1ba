// Stand-in for the analytics library's intervals label: the lower bound of the interval holding the value ("0", "30", "100" ...).
namespace CA
{
    public abstract class AnalyticsLabelIntervals : AnalyticsLabelCustom
    {
        protected static void LogEvent(string category, string action, int[] buckets, int value)
        {
            LogEvent(category, action, buckets[BucketOf(buckets, value)].ToString(), value);
        }
    }
}
