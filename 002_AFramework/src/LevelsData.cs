using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

/// <summary>
/// Component holding level data settings.
/// </summary>
[System.Serializable]
public class LevelsData : MonoBehaviour
{
    [SerializeField] private int size; // Selected card size for this level (Editor-only)
    private GameData levelsInfoData;   // Local working data (private)

    /// <summary>
    /// Context menu entry for saving the current level's data.
    /// </summary>
    [ContextMenu("SaveItemInfo")]
    public void SaveItemInfo()
    {
    }
}
