/// <summary>
/// Placeholder for issue 4's UIController: only what the player files call.
/// </summary>
public class UIController : SingletonMonoBehaviour<UIController>
{
    public void CharacterDie()
    {
    }
}
