// Stand-in for the analytics library's fixed label: the label is the deriving class's name.
namespace CA
{
    public abstract class AnalyticsLabel<T> : AnalyticsLabelCustom
    {
        protected static void LogEvent(string category, string action)
        {
            LogEvent(category, action, typeof(T).Name);
        }

        protected static void LogEvent(string category, string action, int value)
        {
            LogEvent(category, action, typeof(T).Name, value);
        }
    }
}
