/*
 * Schedules and clears the device's local notifications through Unity's iOS NotificationServices.
 */
using UnityEngine.iOS;

namespace BelviNia.TJIOS
{
    /// <summary>
    /// Local notifications of the device.
    /// </summary>
    public class LocalPush : BelviNia.Tools.TJMonoLogger
    {
        //notifyTime秒后推送message
        public void RegisterLocalNotification(int notifyTime, string message)
        {
            TJLog("添加本地推送:" + notifyTime + "秒后," + message);
            var notification = new LocalNotification();
            // The fire time is local now plus notifyTime seconds; for example, 3600 fires one hour
            // later.
            notification.fireDate = System.DateTime.Now.AddSeconds(notifyTime);
            notification.alertBody = message;
            NotificationServices.ScheduleLocalNotification(notification);
        }

        public void CancelLocalNotification()
        {
            TJLog("清除本地推送");
            // Cancels every local notification the app has scheduled, not only the latest one.
            NotificationServices.CancelAllLocalNotifications();
        }
    }
}
