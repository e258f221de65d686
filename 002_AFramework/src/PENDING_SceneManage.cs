/// <summary>
/// Placeholder for issue 4's SceneManage: only what the player files call.
/// </summary>
public class SceneManage : SingletonMonoBehaviour<SceneManage>
{
    public GMState currentGMState = GMState.LoadSceneFinish;

    public int currentSkillPlayer;
}
