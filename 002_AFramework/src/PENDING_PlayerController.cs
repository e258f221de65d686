using UnityEngine;

/// <summary>
/// Placeholder until the issue "Level session" lands PlayerController: only what the home screen calls.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static void UpdateSave()
    {
    }
}
