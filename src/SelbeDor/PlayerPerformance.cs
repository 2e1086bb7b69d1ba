/*
 * Defines the player-performance analytics category: score, record, total distance and per-section
 * deaths. Each action's LogAll sends one value through several label kinds at once, such as
 * averages, bucketed distributions, interval counts and two-hour histograms, so one number appears
 * in several charts. Score sends only on a random sample, while Record and TotalDistance send on
 * every call.
 */
using UnityEngine;
using CA;

namespace SelbeDor
{
    public class PlayerPerformance : AnalyticsCategory<PlayerPerformance>
    {
        public class Score : AnalyticsAction<Score>
        {
            /// <summary>
            /// One Random.value draw decides all three labels together. About one call in a hundred
            /// sends the average, distribution and histogram of the same score, and the other calls
            /// send nothing.
            /// </summary>
            const float probability = 0.01f;
            /// <summary>
            /// Current Analytics label names: 35..0
            /// </summary>
            class Average : AnalyticsLabel<Average>
            {
                public static void LogEvent(int value)
                {
                    LogEvent(CategoryName, ActionName, value);
                }
            }

            /// <summary>
            /// Current Analytics label names: Count:0-1 ... Count:35+
            /// </summary>
            class Distribution : AnalyticsLabelDistribution
            {
                /// <summary>
                /// The boundaries are listed in ascending order and passed, together with the
                /// value, to the inherited distribution logger.
                /// </summary>
                public static int[] Buckets = new int[] { 0, 1, 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 25, 35 };

                public static void LogEvent(int value)
                {
                    LogEvent(CategoryName, ActionName, Buckets, value);
                }
            }

            /// <summary>
            /// Current Analytics label names: 10-00, 12-00, ... 0-00
            /// </summary>
            class Histogram : AnalyticsLabelHistogram
            {
                public static void LogEvent(int value)
                {
                    // The two-hour interval type is passed as its integer value.
                    LogEvent(CategoryName, ActionName, (int)ChartIntervalType.TwoHours, value);
                }
            }
           
            public static void LogAll(int value)
            {
                if (Random.value < probability)
                {
                    Average.LogEvent(value);
                    Distribution.LogEvent(value);
                    Histogram.LogEvent(value);
                }               
            }
        }

        public class Record : AnalyticsAction<Record>
        {
            /// <summary>
            /// Current Analytics label names: Count:0-1 ... Count:35+
            /// </summary>
            class Distribution : AnalyticsLabelDistribution
            {
                /// <summary>
                /// This is a separate copy of the score boundaries, so changing one action's
                /// buckets leaves the other unchanged.
                /// </summary>
                public static int[] Buckets = new int[] { 0, 1, 2, 4, 6, 8, 10, 12, 14, 16, 18, 20, 25, 35 };

                public static void LogEvent(int value)
                {
                    LogEvent(CategoryName, ActionName, Buckets, value);
                }
            }

            /// <summary>
            /// Current Analytics label names: 10-00, 12-00, ... 0-00
            /// </summary>
            class Histogram : AnalyticsLabelHistogram
            {
                public static void LogEvent(int value)
                {
                    LogEvent(CategoryName, ActionName, (int)ChartIntervalType.TwoHours, value);
                }
            }

            /// <summary>
            /// Record is sent without sampling, so each daily report from the helper logs it once
            /// in both labels.
            /// </summary>
            public static void LogAll(int value)
            {
                Distribution.LogEvent(value);                
                Histogram.LogEvent(value);              
            }
        }

        public class TotalDistance : AnalyticsAction<TotalDistance>
        {
            /// <summary>
            /// Current Analytics label names: 0 30 100 300 500 1000 2000 5000
            /// </summary>
            class Intervals : AnalyticsLabelIntervals
            {
                /// <summary>
                /// Distance boundaries run from 0 to 100000. Distribution below holds an identical
                /// list in its own array, so the two lists are edited separately.
                /// </summary>
                public static int[] Buckets = new int[] { 0, 30, 100, 300, 500, 1000, 2000, 5000, 10000, 20000, 50000, 100000 };
                public static void LogEvent(int value)
                {
                    LogEvent(CategoryName, ActionName, Buckets, value);
                }
            }

            /// <summary>
            /// Current Analytics label names: Count:0-/30 ... Count:30-/100 ...
            /// </summary>
            class Distribution : AnalyticsLabelDistribution
            {
                public static int[] Buckets = new int[] { 0, 30, 100, 300, 500, 1000, 2000, 5000, 10000, 20000, 50000, 100000 }; 

                public static void LogEvent(int value)
                {
                    LogEvent(CategoryName, ActionName, Buckets, value);
                }                       
            }

            public static void LogAll(int value)
            {
                Intervals.LogEvent(value);                
                Distribution.LogEvent(value);
            }
        }

        public class SectionDeaths : AnalyticsAction<SectionDeaths>
        {
            /// <summary>
            /// This is declared on the action so the nested Section label can read it. At 1, every
            /// call whose Random.value is below 1 is logged.
            /// </summary>
            const float probability = 1f;

            /// <summary>
            /// Current Analytics label names: SectionName
            /// </summary>
            public class Section : AnalyticsLabelCustom
            {
                public static void LogEvent(SectionName sectionName)
                {
                    // The enum member's name becomes the label text.
                    if(Random.value < probability)
                        LogEvent(CategoryName, ActionName, sectionName.ToString());
                }
            }
        }
    }
}
