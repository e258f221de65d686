/// <summary>
/// Popups: whether the next popup shows by itself when the current one closes.
/// </summary>
public class PopupController : SingletonMonoBehaviour<PopupController>
{
    public bool autoShowNextPopup;
}
