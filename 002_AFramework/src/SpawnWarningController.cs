using UnityEngine;

/// <summary>
/// The warning sign of the level: shown while IsWarning is true.
/// </summary>
public class SpawnWarningController : SingletonMonoBehaviour<SpawnWarningController>
{
    [SerializeField]
    private GameObject warning;

    public bool IsWarning
    {
        get
        {
            return warning.activeSelf;
        }
        set
        {
            warning.SetActive(value);
        }
    }
}
