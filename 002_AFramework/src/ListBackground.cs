using UnityEngine;

/// <summary>
/// The egg background of each map. A map without one gives null.
/// </summary>
public class ListBackground : SingletonMonoBehaviour<ListBackground>
{
    [SerializeField] private GameObject[] backgrounds;

    public GameObject GetBackground(int mapIndex)
    {
        return mapIndex >= 0 && mapIndex < backgrounds.Length ? backgrounds[mapIndex] : null;
    }
}
