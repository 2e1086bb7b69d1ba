/*
 * Defines the transaction analytics category for ad and in-app purchase events. Each label class
 * passes the category and action names to the inherited LogEvent.
 */
using UnityEngine;
using CA;

namespace SelbeDor
{
    public class Transaction : AnalyticsCategory<Transaction> 
    {
        public class Interstitial : AnalyticsAction<Interstitial>
        {
            public class Displayed : AnalyticsLabel<Displayed>
            {
                /// <summary>
                /// No value is passed; only the category and action names go with the event.
                /// </summary>
                public static void LogEvent()
                {
                    LogEvent(CategoryName, ActionName);
                }
            }

            public class Clicked : AnalyticsLabel<Clicked>
            {
                public static void LogEvent()
                {
                    LogEvent(CategoryName, ActionName);
                }
            }
        }

        public class RewardedVideo : AnalyticsAction<RewardedVideo>
        {
            /// <summary>
            /// This is a separate class from Interstitial.Displayed, kept apart by being nested
            /// under its own action.
            /// </summary>
            public class Displayed : AnalyticsLabel<Displayed>
            {
                public static void LogEvent()
                {
                    LogEvent(CategoryName, ActionName);
                }                
            }
        }        

        public class InApp : AnalyticsAction<InApp>
        {
            public class Purchased : AnalyticsLabelCustom
            {
                public static void LogEvent(string productName)
                {
                    // The product name given by the caller becomes the label text.
                    LogEvent(CategoryName, ActionName, productName);
                }
            }
        }
    }
}
