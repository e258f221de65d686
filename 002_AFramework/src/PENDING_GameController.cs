// Placeholder until issue 4 (Level session) lands GameController: only the members the
// stick-clash mode calls.
public class GameController : SingletonMonoBehaviour<GameController>
{
    public static GameController current => Instance;

    public bool isPlaying;

    public void PauseGame()
    {
    }
}
