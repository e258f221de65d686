using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class SplashController : MonoBehaviour
{
    private void Start()
    {
        DOVirtual.DelayedCall(2f, DoJoinGame);
    }

    /// <summary>
    /// Replaces the current scene, so the splash objects are unloaded.
    /// </summary>
    private void DoJoinGame()
    {
        SceneManager.LoadScene(SceneName.MAIN_MENU);
    }
}
