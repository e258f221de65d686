using UnityEngine;

/// <summary>
/// The fight map: whether a boss is being fought, and the blueprint shown during the fight.
/// </summary>
public class MapController : SingletonMonoBehaviour<MapController>
{
    public bool isFightingBoss;

    public Transform blueprint;
}
