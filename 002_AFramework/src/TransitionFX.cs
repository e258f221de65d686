/*
 * Toggles the animator's GoToBlack bool: StartFade sets it and EndFade clears it, and the animator
 * performs the transition.
 */
using UnityEngine;

public class TransitionFX : SingletonMonoBehaviour<TransitionFX>
{
    [SerializeField] private Animator animator;

    public void StartFade()
    {
        animator.SetBool("GoToBlack", true);
    }

    public void EndFade()
    {
        animator.SetBool("GoToBlack", false);
    }
}
