/// <summary>
/// The level-complete popup; its object is shown and hidden by the session.
/// </summary>
public class CompletePopup : SingletonMonoBehaviour<CompletePopup>
{
}
