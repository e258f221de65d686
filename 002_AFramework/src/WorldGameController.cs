using UnityEngine;

/// <summary>
/// The world of a level: the player in it and whether a boss fight is on (BossBase switches it on).
/// </summary>
public class WorldGameController : SingletonMono<WorldGameController>
{
	public GameObject player;

	public bool isBossMode;
}
