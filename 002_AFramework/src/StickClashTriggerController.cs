/// <summary>
/// The crowd watching the stick clash and what it is doing.
/// </summary>
public class StickClashTriggerController : SingletonMonoBehaviour<StickClashTriggerController>
{
    public enum TypeStatusCrowd
    {
        Idle
    }

    public TypeStatusCrowd statusCrowd;

    public void SetStatusCrowd(TypeStatusCrowd status)
    {
        statusCrowd = status;
    }
}
