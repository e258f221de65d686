/*
 * Serializable level data, plus static helpers that read and write flags and strings in
 * PlayerPrefs, which keep them between sessions.
 */
using System;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class GameData
{
    public List<LevelInfoData> levelsInfo;

    /// <summary>
    /// A saved flag, false until set.
    /// </summary>
    public static bool GetDataBool(string key)
    {
        // Flags are stored as the ints 1 and 0, so any other stored int also reads as false.
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public static void SetDataBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static string GetDataString(string key, string defaultValue = "")
    {
        // The default is returned only when the key has never been saved.
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void SetDataString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
