using UnityEngine;

/// <summary>
/// The notices of the game: PanelNoti tells of a skill got.
/// </summary>
public class NotificationController : SingletonMonoBehaviour<NotificationController>
{
    public PanelNotification PanelNoti;
}
