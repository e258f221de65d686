using UnityEngine;

/// <summary>
/// A boss's movement: while patrolling and not paused, each update moves the boss toward the end
/// point at the patrol speed, and from there back toward the start.
/// </summary>
public class BossBehavior : MonoBehaviour
{
    public bool isPause;
    public bool isPatrol;
    public float patrolSpeed;
    public Vector2 posStart;
    public Vector2 posEnd;

    public void UpdateBehavior()
    {
        if (!isPatrol || isPause)
        {
            return;
        }
        transform.position = Vector2.MoveTowards(transform.position, posEnd, patrolSpeed * Time.deltaTime);
        if ((Vector2)transform.position == posEnd)
        {
            Vector2 end = posEnd;
            posEnd = posStart;
            posStart = end;
        }
    }
}
