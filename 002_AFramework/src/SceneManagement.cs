using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes by build index for the splash.
/// </summary>
public class SceneManagement : SingletonMonoBehaviour<SceneManagement>
{
    public void LoadScenes(int index)
    {
        SceneManager.LoadScene(index);
    }
}
