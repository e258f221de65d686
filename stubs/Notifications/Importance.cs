// Stand-in for Unity Mobile Notifications (Android): how a channel's notifications interrupt.
namespace Unity.Notifications.Android
{
    public enum Importance
    {
        High
    }
}
