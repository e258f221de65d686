using UnityEngine;
using DG.Tweening;
using Com.LuisPedroFonseca.ProCamera2D;
using System.Collections;

public class PushButton : MonoBehaviour
{
    [SerializeField, Header("Animator")] private Animator animator;
    [SerializeField, Header("Target Move")] private PlatformMoveItem platform;
    /// <summary>
    /// Entering plays "pass" and leaving plays "down". These names must match states in the
    /// Animator.
    /// </summary>
    private string nameAnimUp = "pass";
    private string nameAnimDown = "down";
    /// <summary>
    /// HasDown is set only here, so both trigger handlers play their animation.
    /// </summary>
    private bool HasDown = true;
    private string tagTarget = "Player";
    [SerializeField] private ProCamera2DCinematics camera2DCinematics;
    private bool showCinematicFirst;

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag(tagTarget))
        {
            PushBtn();
        }
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.CompareTag(tagTarget))
        {
            ExitBtn();
        }
    }

    private void PushBtn()
    {
       

        if (HasDown)
        {
            animator.Play(nameAnimUp);
        }
        // The first press shows the cinematic and sends the platform on its way.
        if (!showCinematicFirst)
        {
            showCinematicFirst = true;
            StartCoroutine(StartCinematics());
        }
    }

    private void ExitBtn()
    {
        if (HasDown)
        {
            animator.Play(nameAnimDown);
        }
    }

    /// <summary>
    /// Freezes the game and starts the camera cinematic. The platform moves only after 2 s of
    /// waiting, and the game goes on once it has.
    /// </summary>
    private IEnumerator StartCinematics()
    {
        GameHandler.FreezeGame(true);
        camera2DCinematics.Play();
        yield return new WaitForSeconds(2f);
        platform.MoveToEnd();
        yield return new WaitForSeconds(0.5f);
        GameHandler.FreezeGame(false);
    }
}
