/// <summary>
/// Placeholder for issue 4's WhitePointTutorial: only what the player files call.
/// </summary>
public class WhitePointTutorial : SingletonMonoBehaviour<WhitePointTutorial>
{
    public string currentTutorial;

    public void OnTutorial(string id)
    {
        currentTutorial = id;
    }
}
