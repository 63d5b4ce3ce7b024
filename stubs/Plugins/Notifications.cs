// Stands in for Simple Android Notifications (Assets.SimpleAndroidNotifications): keeps and prints the pending local notifications.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell }

    public static class NotificationManager
    {
        public static readonly List<(DateTime due, string title, string message)> Pending = new List<(DateTime, string, string)>();

        public static void Send(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
        {
            Pending.Add((DateTime.Now + delay, title, message));
            Console.WriteLine($"Notification: in {delay.TotalSeconds} s: {title} / {message}");
        }

        public static void CancelAll()
        {
            Pending.Clear();
            Console.WriteLine("Notification: cancel all");
        }
    }
}
