using UnityEngine;

/// <summary>
/// The level being played and the player's death and smoke effects, made where the Ice player
/// stands.
/// </summary>
public class GachaHistoryManager : SingletonMonoBehaviour<GachaHistoryManager>
{
    public int level;

    [SerializeField] private GameObject vfxDead;

    [SerializeField] private GameObject vfxSmoke;

    public void CreateVFXDead()
    {
        Instantiate(vfxDead, IceController.Instance.transform.position, Quaternion.identity);
    }

    public void CreateVFXSmoke()
    {
        Instantiate(vfxSmoke, IceController.Instance.transform.position, Quaternion.identity);
    }
}
