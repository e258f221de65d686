using UnityEngine;

/// <summary>
/// A boss's body: each attack of the boss plays on the body's Animator as a trigger of its name.
/// </summary>
public class BodyBossController : MonoBehaviour
{
    [SerializeField]
    private Animator animator;

    public void OnAttack1()
    {
        animator.SetTrigger("Attack1");
    }

    public void OnAttack2()
    {
        animator.SetTrigger("Attack2");
    }

    public void OnAttack3()
    {
        animator.SetTrigger("Attack3");
    }

    public void OnFireBoss()
    {
        animator.SetTrigger("Fire");
    }
}
