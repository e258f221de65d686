/// <summary>
/// The win popup of the level; its object is shown and hidden by the session.
/// </summary>
public class WinPopup : SingletonMonoBehaviour<WinPopup>
{
}
