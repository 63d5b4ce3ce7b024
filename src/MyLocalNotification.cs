/*
 * Schedules Android local notifications. Init cancels every pending one, and UpdateAlarm schedules
 * one that shows secs seconds from now with the app name as its title.
 */
using Assets.SimpleAndroidNotifications;
using System;
using UnityEngine;

public static class MyLocalNotification
{
    public static void Init()
    {
        NotificationManager.CancelAll();
    }

    public static void UpdateAlarm(string text, int secs)
    {
        NotificationManager.Send(TimeSpan.FromSeconds(secs), text, Constant.appName, Color.white, NotificationIcon.Bell);
    }
}
