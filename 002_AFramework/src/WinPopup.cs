/// <summary>
/// The win popup of the level; its object is shown and hidden by the session.
/// </summary>
public class WinPopup : SingletonMonoBehaviour<WinPopup>
{
    // Found among the UI's popups, so it is reached while hidden, before its own Awake.
    public static new WinPopup instance => UIManager.instance?.GetPopup<WinPopup>();
}
