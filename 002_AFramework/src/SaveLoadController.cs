using UnityEngine;

/// <summary>
/// Reads the saved state of the game's items.
/// </summary>
public class SaveLoadController : SingletonMonoBehaviour<SaveLoadController>
{
    /// <summary>
    /// Whether the item of this id is saved under the key with the given value.
    /// </summary>
    public bool IsUse(string key, int id, int value)
    {
        return PlayerPrefs.GetInt(key + id, 0) == value;
    }
}
