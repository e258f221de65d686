using UnityEngine;

/// <summary>
/// The second world: LEVEL_THEME2 is its first level index, and the current level is saved.
/// </summary>
public class WorldManager_2 : SingletonMonoBehaviour<WorldManager_2>
{
    public const int LEVEL_THEME2 = 20;

    public int currentLevel;

    public void SetCurrentLevel(int level)
    {
        currentLevel = level;
        PlayerPrefs.SetInt("CurrentLevel_World2", level);
    }
}
