using UnityEngine;

/// <summary>
/// The effects a bonus jump shows around the player, cleared when the player lands.
/// </summary>
public class JumpBonus : SingletonMonoBehaviour<JumpBonus>
{
    [SerializeField] private GameObject[] effectJumps;

    public void RemoveAllEffectJump()
    {
        foreach (GameObject effect in effectJumps)
        {
            effect.SetActive(false);
        }
    }
}
