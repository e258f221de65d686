/*
 * Sets up user data with unknown age segment and gender, then loads the main menu scene after a
 * two-second DOTween delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using Evmera;

public class SplashController : MonoBehaviour
{
    private void Start()
    {
        MelleRex.Init(new UserData(AgeSegment.Unknown, Gender.Unknown));
        DOVirtual.DelayedCall(2f, DoJoinGame);
    }

    private void DoJoinGame()
    {
        SceneManager.LoadScene(SceneName.MAIN_MENU);
    }
}
