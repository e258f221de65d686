// Placeholder until issue 4 (Level session) lands UIManager: only the members the stick-clash
// mode calls.
public class UIManager : SingletonMonoBehaviour<UIManager>
{
    public static UIManager Ins => Instance;

    public void LosePopup()
    {
    }
}
