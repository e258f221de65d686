using UnityEngine;

/// <summary>
/// One level of the level select: locked until the panel unlocks it.
/// </summary>
public class ItemSelectLevelController : MonoBehaviour
{
    [SerializeField] private GameObject lockObject;

    public void UnLock()
    {
        lockObject.SetActive(false);
    }
}
