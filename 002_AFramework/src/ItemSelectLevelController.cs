using UnityEngine;

/// <summary>
/// One level of the level select: locked until the panel unlocks it; its button chooses the level,
/// which the level's info panel then shows and plays.
/// </summary>
public class ItemSelectLevelController : MonoBehaviour
{
    [SerializeField] private GameObject lockObject;
    [SerializeField] private int level;

    public void UnLock()
    {
        lockObject.SetActive(false);
    }

    /// <summary>
    /// [Button] Chooses this level to play.
    /// </summary>
    public void Choose()
    {
        LevelDataConfig.Instance.levelIndex = level;
    }
}
