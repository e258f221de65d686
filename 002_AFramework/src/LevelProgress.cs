/*
 * Serializable per-level record of scene, level type, icon and rescue skin id, where the BOSS type
 * marks a boss level.
 */
using UnityEngine;

[System.Serializable]
public struct LevelProgress
{
    public string scene;
    public LevelType levelType;
    public Sprite iconLevel;
    public bool customIcon;
    public int idSkinRescue;
    

    public bool isBoss()
    {
        return levelType == LevelType.BOSS;
    }
}
