using UnityEngine;

/// <summary>
/// Placeholder for issue 4's class: only what the traps call.
/// </summary>
public class UiController : SingletonMonoBehaviour<UiController>
{
    public GameObject bullet;
}
