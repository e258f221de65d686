/// <summary>
/// The level-complete popup; its object is shown and hidden by the session.
/// </summary>
public class CompletePopup : SingletonMonoBehaviour<CompletePopup>
{
    // Found among the UI's popups, so it is reached while hidden, before its own Awake.
    public static new CompletePopup instance => UIManager.instance?.GetPopup<CompletePopup>();
}
