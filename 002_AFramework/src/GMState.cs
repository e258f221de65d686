/// <summary>
/// Loading state of the scene; the player is held still until LoadSceneFinish.
/// </summary>
public enum GMState
{
    LoadScene,
    LoadSceneFinish
}
