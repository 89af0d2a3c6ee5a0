// Stand-in for the Simple Android Notifications plug-in, a device service that is not rebuilt:
// SendWithAppIcon keeps each notification in a list that can be read; CancelAll empties it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Clock }

    public static class NotificationManager
    {
        public static readonly List<(TimeSpan delay, string title, string message)> scheduled = new List<(TimeSpan, string, string)>();
        public static void CancelAll() => scheduled.Clear();
        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon, bool silent = false) =>
            scheduled.Add((delay, title, message));
    }
}
