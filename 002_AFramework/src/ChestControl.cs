using UnityEngine;

/// <summary>
/// The chest that plays its win animation when the Ice player wins from the second level on.
/// </summary>
public class ChestControl : SingletonMonoBehaviour<ChestControl>
{
    [SerializeField] private Animator animator;

    public void PlayWinAnimation()
    {
        animator.Play("Win");
    }
}
