using UnityEngine;

/// <summary>
/// The unbox art of each map. A map without one gives null.
/// </summary>
public class UnboxArt : SingletonMonoBehaviour<UnboxArt>
{
    [SerializeField] private GameObject[] unboxArts;

    public GameObject GetUnbox(int mapIndex)
    {
        return mapIndex >= 0 && mapIndex < unboxArts.Length ? unboxArts[mapIndex] : null;
    }
}
