// Stand-in for Unity's iOS local notifications: the scheduled notifications are kept in a list
// instead of being handed to the device.
using System;
using System.Collections.Generic;

namespace UnityEngine.iOS
{
    public sealed class LocalNotification
    {
        public DateTime fireDate { get; set; }
        public string alertBody { get; set; }
    }

    public static class NotificationServices
    {
        static readonly List<LocalNotification> scheduled = new List<LocalNotification>();

        public static LocalNotification[] scheduledLocalNotifications
        {
            get { return scheduled.ToArray(); }
        }

        public static void ScheduleLocalNotification(LocalNotification notification)
        {
            scheduled.Add(notification);
        }

        public static void CancelAllLocalNotifications()
        {
            scheduled.Clear();
        }
    }
}
