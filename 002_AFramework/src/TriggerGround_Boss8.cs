using UnityEngine;

/// <summary>
/// Boss 8's ground trigger: the player stepping into it makes the boss leap; its landing switches
/// the trigger off.
/// </summary>
public class TriggerGround_Boss8 : MonoBehaviour
{
    [SerializeField]
    private Boss_08 boss;

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Player"))
        {
            this.boss.JumpTriggerGround();
        }
    }
}
