using System;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class GameData
{
    /// <summary>
    /// Not initialized here, so it stays null until assigned or deserialized.
    /// </summary>
    public List<LevelInfoData> levelsInfo;

    /// <summary>
    /// A saved flag, false until set.
    /// </summary>
    public static bool GetDataBool(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }
}
