using UnityEngine.SceneManagement;

/// <summary>
/// Lives in the splash scene: moves the game on to the scene after it.
/// </summary>
public class SceneManagerHelper : SingletonMonoBehaviour<SceneManagerHelper>
{
    /// <summary>
    /// Once the splash is gone its helper is destroyed, and the game is not moved on.
    /// </summary>
    public void LoadScene()
    {
        if (this == null)
        {
            return;
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
