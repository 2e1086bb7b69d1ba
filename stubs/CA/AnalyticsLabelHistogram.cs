// Stand-in for the analytics library's time-of-day histogram label: the local hour slot of the event, e.g. "10-00" for 10:00-11:59.
using System;

namespace CA
{
    public abstract class AnalyticsLabelHistogram : AnalyticsLabelCustom
    {
        protected static void LogEvent(string category, string action, int intervalType, int value)
        {
            LogEvent(category, action, DateTime.Now.Hour / intervalType * intervalType + "-00", value);
        }
    }
}
