using UnityEngine;

/// <summary>
/// The progress of the maps: the level slot reached on a map, saved under the key given.
/// </summary>
public class GUIManager : SingletonMonoBehaviour<GUIManager>
{
    public void UpdateProgress(int map, bool isSave, string key)
    {
        if (isSave)
        {
            PlayerPrefs.SetInt(key + map, LevelController.CurrentLevelMaterialize.Slot);
        }
    }
}
