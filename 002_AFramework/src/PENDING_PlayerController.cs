using UnityEngine;

// Placeholder until issue 4 (Level session) lands PlayerController: only the members the enemies'
// bombs call.
public class PlayerController : SingletonMonoBehaviour<PlayerController>
{
    public int hp = 300;

    public void HitDame(int dame, Vector3 fromPos, bool knockBack)
    {
        hp = Mathf.Max(0, hp - dame);
    }
}
