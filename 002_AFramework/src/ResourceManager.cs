using UnityEngine;

/// <summary>
/// The effect prefabs, by index.
/// </summary>
public class ResourceManager : SingletonMonoBehaviour<ResourceManager>
{
    public GameObject[] arrVFX;
}
