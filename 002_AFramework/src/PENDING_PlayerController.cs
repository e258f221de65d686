using UnityEngine;

/// <summary>
/// Placeholder for issue 4's class: only what the traps call.
/// </summary>
public class PlayerController : SingletonMonoBehaviour<PlayerController>
{
    public int hp = 300;

    public void HitDame(int dame, Vector3 fromPos, bool knockBack)
    {
        hp = Mathf.Max(0, hp - dame);
    }
}
