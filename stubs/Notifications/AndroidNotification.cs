// Stand-in for Unity Mobile Notifications (Android): a notification to show at its fire time.
using System;
using UnityEngine;

namespace Unity.Notifications.Android
{
    public class AndroidNotification
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string SmallIcon { get; set; }

        public DateTime FireTime { get; set; }

        public NotificationStyle Style { get; set; }

        public Color Color { get; set; }
    }
}
