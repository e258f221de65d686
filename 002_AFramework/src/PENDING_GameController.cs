/// <summary>
/// Placeholder until the issue "Level session" lands GameController: only what the home screen calls.
/// </summary>
public class GameController : SingletonMonoBehaviour<GameController>
{
    public static GameController ShareInstance => Instance;

    public PlayerData playerData = new PlayerData();

    public int SceneName;
}
