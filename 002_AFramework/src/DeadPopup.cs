/// <summary>
/// The death popup of the level; its object is shown and hidden by the session.
/// </summary>
public class DeadPopup : SingletonMonoBehaviour<DeadPopup>
{
    // Found among the UI's popups, so it is reached while hidden, before its own Awake.
    public static new DeadPopup instance => UIManager.instance?.GetPopup<DeadPopup>();
}
