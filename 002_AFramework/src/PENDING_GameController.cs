/// <summary>
/// Placeholder for issue 4's GameController: only what the player files call.
/// </summary>
public class GameController : SingletonMonoBehaviour<GameController>
{
    public int currentPlayerId;

    public void SetSmokeRun()
    {
    }
}
