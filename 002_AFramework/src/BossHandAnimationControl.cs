using UnityEngine;

/// <summary>
/// The boss's hand, shown once the player has the key.
/// </summary>
public class BossHandAnimationControl : MonoBehaviour
{
    public MeshRenderer BossHand;
}
