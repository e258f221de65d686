/// <summary>
/// The death popup of the level; its object is shown and hidden by the session.
/// </summary>
public class DeadPopup : SingletonMonoBehaviour<DeadPopup>
{
}
