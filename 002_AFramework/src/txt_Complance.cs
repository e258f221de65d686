/// <summary>
/// The "level complete" text shown on a win.
/// </summary>
public class txt_Complance : SingletonMonoBehaviour<txt_Complance>
{
    // Found among the UI's popups, so it is reached while hidden, before its own Awake.
    public static new txt_Complance instance => UIManager.instance?.GetPopup<txt_Complance>();

    public void Show()
    {
        gameObject.SetActive(true);
    }
}
