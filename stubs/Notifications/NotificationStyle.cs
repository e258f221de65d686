// Stand-in for Unity Mobile Notifications (Android): how a notification's text is laid out.
namespace Unity.Notifications.Android
{
    public enum NotificationStyle
    {
        BigTextStyle
    }
}
