/*
 * Defines the player-info analytics category as nested classes. Each action class holds label
 * classes whose static LogEvent builds the label text or value and passes it, with the category
 * and action names, to the inherited LogEvent. Callers reach an event by its nesting path, such as
 * PlayerInfo.Gameplay.SessionTime.
 */
using UnityEngine;
using CA;

namespace SelbeDor
{
    public class PlayerInfo : AnalyticsCategory<PlayerInfo>
    {
        public class Retention : AnalyticsAction<Retention>
        {
            /// <summary>
            /// Current Analytics label names: Day-0...Day-90 (and more)
            /// </summary>
            public class Days : AnalyticsLabelCustom
            {
                public static void LogEvent(string daysCount)
                {
                    // The label is the day string exactly as given, so callers must format it
                    // themselves.
                    LogEvent(CategoryName, ActionName, daysCount);
                }
            }
        }

        public class Engagement : AnalyticsAction<Engagement>
        {
            /// <summary>
            /// Current Analytics label names: Cumulative. Day-0...Cumulative. Day-90 (and more)
            /// </summary>
            public class Cumulative : AnalyticsLabelCustom
            {
                public static void LogEvent(int day, int secondsSpentInDay)
                {
                    // The label text joins the fixed prefix with the day's order string, and the
                    // seconds spent that day go with it as the event value.
                    LogEvent(CategoryName, ActionName, "Cumulative. Day-" + GetAnalyticsOrder(day), secondsSpentInDay);
                }
            }

            /// <summary>
            /// Current Analytics label names: Separate. Day-0...Separate. Day-90 (and more)
            /// </summary>
            public class Separate : AnalyticsLabelCustom
            {
                public static void LogEvent(int day, int secondsSpentInDay)
                {
                    // This has the same shape as the cumulative label but a different prefix, so
                    // the two series get distinct labels for the same day.
                    LogEvent(CategoryName, ActionName, "Separate. Day-" + GetAnalyticsOrder(day), secondsSpentInDay);
                }
            }
        }

        public class Gameplay : AnalyticsAction<Gameplay>
        {
            public class SessionTime : AnalyticsLabel<SessionTime>
            {
                public static void LogEvent(int value)
                {
                    LogEvent(CategoryName, ActionName, value);
                }
            }
        }

        public class TimeRatio : AnalyticsAction<TimeRatio>
        {
            public class GameplayTimeToTotalTime : AnalyticsLabel<GameplayTimeToTotalTime>
            {
                public static void LogEvent(int value)
                {
                    LogEvent(CategoryName, ActionName, value);
                }
            }
        }

        public class CharacterPlayed : AnalyticsAction<CharacterPlayed>
        {
            public class CharacterPlayedLabel : AnalyticsLabelCustom
            {
                const float probability = 1f;

                public static void LogEvent(string characterName)
                {
                    // With probability at 1, any Random.value below 1 passes. A lower constant
                    // would log only that fraction of character plays.
                    if (Random.value < probability)
                        LogEvent(CategoryName, ActionName, characterName);
                }
            }            
        }

        public class CharacterUnlocked : AnalyticsAction<CharacterUnlocked>
        {
            /// <summary>
            /// Current Analytics label names: Characters-1...Characters-38 (and more)
            /// </summary>
            public class CharacterUnlockedLabel : AnalyticsLabelCustom
            {         
                public static void LogEvent(int characterCount, int timeInMinutesToUnlock)
                {
                    // Example: a fifth unlock that took 40 minutes logs the label Characters-5
                    // with the value 40.
                    LogEvent(CategoryName, ActionName, "Characters-" + characterCount, timeInMinutesToUnlock);
                }
            }
        }
    }
}
