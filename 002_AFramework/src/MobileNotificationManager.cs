/*
 * Schedules Android local reminders for when the player leaves the app. Start registers one
 * high-importance channel, and every notification is sent to that channel's id. Each pause queues
 * a reminder for an hour later from the first title and text. It also queues one for a day later
 * from the second title and text, which a PlayerPrefs flag keyed by that title lets through only
 * once.
 */
using UnityEngine;
using Unity.Notifications.Android;

public class MobileNotificationManager : MonoBehaviour
{
    [SerializeField] private string[] titleArray;

    /// <summary>
    /// The texts of the two reminders, in the order of titleArray.
    /// </summary>
    [SerializeField] private string[] textArray;

    private void Start()
    {
        var channel = new AndroidNotificationChannel()
        {
            Id = "6.3.1",
            Name = "Default Channel",
            Importance = Importance.High,
            Description = "Generic notifications",
        };

        // Both send methods target this id, so the id must match the channel registered here.
        AndroidNotificationCenter.RegisterNotificationChannel(channel);

        var notificationIntentData = AndroidNotificationCenter.GetLastNotificationIntent();

        AndroidNotificationCenter.NotificationReceivedCallback receivedNotificationHandler = delegate (AndroidNotificationIntentData data)
        {
            Debug.Log("Notification received and opened");
        };

        AndroidNotificationCenter.OnNotificationReceived += receivedNotificationHandler;
    }

    /// <summary>
    /// Leaving the game schedules the two reminders: one an hour later, and one a day later that
    /// is sent only once.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            // titleArray and textArray each need at least two entries, or indexing throws on
            // pause.
            PushNotification(titleArray[0], textArray[0], 3600);
            PushNotification_Span(titleArray[1], textArray[1], 86400, 0f);
        }
    }

    private void PushNotification(string title, string text, int time)
    {
        var notification = new AndroidNotification();
        notification.Title = title;
        notification.Text = text;
        notification.SmallIcon = "pet_walk_0";
        // FireTime is counted from local clock time, so 3600 seconds is one hour and 86400 is one
        // day after the pause.
        notification.FireTime = System.DateTime.Now.AddSeconds(time);
        notification.Style = NotificationStyle.BigTextStyle;
        notification.Color = new Color(0, 0.8039f, 0.7647f);

        AndroidNotificationCenter.SendNotification(notification, "6.3.1");
    }

    private void PushNotification_Span(string title, string text, int time, float timeSpan)
    {
        // The key joins a fixed prefix with the title, so a renamed title lets its reminder be
        // sent once more.
        if (PlayerPrefs.HasKey("PushNotification_Span" + title)) return;

        var notification = new AndroidNotification();
        notification.Title = title;
        notification.Text = text;
        notification.SmallIcon = "pet_walk_0";
        notification.FireTime = System.DateTime.Now.AddSeconds(time);
        notification.Style = NotificationStyle.BigTextStyle;
        notification.Color = new Color(0, 0.8039f, 0.7647f);

        AndroidNotificationCenter.SendNotification(notification, "6.3.1");
        // The flag is written only after sending, so a send that throws is tried again on the next
        // pause.
        PlayerPrefs.SetString("PushNotification_Span" + title, "1");
    }
}
