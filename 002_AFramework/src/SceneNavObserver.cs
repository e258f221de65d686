using UnityEngine.SceneManagement;

/// <summary>
/// Tells which scene the player is in.
/// </summary>
public class SceneNavObserver : Singleton<SceneNavObserver>
{
    public string CurrentSceneName()
    {
        return SceneManager.GetActiveScene().name;
    }
}
