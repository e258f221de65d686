using UnityEngine;

/// <summary>
/// The boss of the Ice level: it holds the door lock, and once the player has the key it drops
/// the key and shows its head and hand.
/// </summary>
public class Boss : SingletonMonoBehaviour<Boss>
{
    public GameObject BossSefl;

    public Transform posDoorLock;

    public MeshRenderer Head;

    public BossHandAnimationControl BossHandAnimationControl;

    [SerializeField] private GameObject dropKey;

    public void StartDropKey()
    {
        dropKey.SetActive(true);
    }
}
