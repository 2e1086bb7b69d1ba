// Stand-in for the plugins' local notifications: logs each scheduled notification and keeps the schedule.
using System.Collections.Generic;
using UnityEngine;

namespace CrimsonPlugins
{
    public class LocalNotificationAdapter : Singleton<LocalNotificationAdapter>
    {
        public readonly List<KeyValuePair<string, int>> schedule = new List<KeyValuePair<string, int>>();

        public void InitizeNotification()
        {
            Debug.Log("notifications: ready");
        }

        public void ScheduleMascotNotification(string message, int delayInSeconds)
        {
            schedule.Add(new KeyValuePair<string, int>(message, delayInSeconds));
            Debug.Log("notifications: \"" + message + "\" in " + delayInSeconds + " s");
        }
    }
}
