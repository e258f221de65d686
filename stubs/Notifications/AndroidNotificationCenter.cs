// Stand-in for Unity Mobile Notifications (Android; a device service, not rebuilt): keeps the
// registered channels and the scheduled notifications for tests to read. This machine shows no
// notifications, so none opened the app and none arrives while it runs.
using System;
using System.Collections.Generic;

namespace Unity.Notifications.Android
{
    public static class AndroidNotificationCenter
    {
        public delegate void NotificationReceivedCallback(AndroidNotificationIntentData data);

        /// <summary>The registered channels; registering an id again replaces its channel.</summary>
        public static readonly List<AndroidNotificationChannel> Channels = new List<AndroidNotificationChannel>();

        /// <summary>The notifications sent so far, oldest first, with their channel id.</summary>
        public static readonly List<(AndroidNotification Notification, string ChannelId)> Scheduled = new List<(AndroidNotification, string)>();

        public static event NotificationReceivedCallback OnNotificationReceived;

        public static void RegisterNotificationChannel(AndroidNotificationChannel channel)
        {
            Channels.RemoveAll(c => c.Id == channel.Id);
            Channels.Add(channel);
        }

        public static AndroidNotificationIntentData GetLastNotificationIntent()
        {
            return null;
        }

        public static void SendNotification(AndroidNotification notification, string channelId)
        {
            if (!Channels.Exists(c => c.Id == channelId))
            {
                throw new InvalidOperationException("No notification channel registered with id " + channelId);
            }
            Scheduled.Add((notification, channelId));
        }
    }
}
