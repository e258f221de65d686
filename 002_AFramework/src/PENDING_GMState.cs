/// <summary>
/// Placeholder for issue 4's GMState: only what the player files call.
/// </summary>
public enum GMState
{
    LoadScene,
    LoadSceneFinish
}
