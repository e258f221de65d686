// Stand-in for Unity Mobile Notifications (Android): the notification the app was opened from.
namespace Unity.Notifications.Android
{
    public class AndroidNotificationIntentData
    {
    }
}
