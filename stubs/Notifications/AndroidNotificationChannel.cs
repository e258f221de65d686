// Stand-in for Unity Mobile Notifications (Android): a channel notifications are posted to.
namespace Unity.Notifications.Android
{
    public class AndroidNotificationChannel
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public Importance Importance { get; set; }

        public string Description { get; set; }
    }
}
