using UnityEngine;

/// <summary>
/// The player's progress on the world map: the level reached, as the game saves it.
/// </summary>
public class WorldProgress : SingletonMonoBehaviour<WorldProgress>
{
    public int level => PlayerPrefs.GetInt("level");
}
