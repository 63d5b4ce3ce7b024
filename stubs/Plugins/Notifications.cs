// Stands in for Simple Android Notifications (Assets.SimpleAndroidNotifications): prints the local notifications it is asked to send and cancel.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell }

    public static class NotificationManager
    {
        public static void Send(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
        {
            Console.WriteLine($"Notification: in {delay.TotalSeconds} s: {title} / {message}");
        }

        public static void CancelAll()
        {
            Console.WriteLine("Notification: cancel all");
        }
    }
}
