using UnityEngine;

/// <summary>
/// The environment config: the maps of the levels.
/// </summary>
[CreateAssetMenu]
public class EnvirConfigController : ScriptableObject
{
    public MapConfig[] maps;
}
