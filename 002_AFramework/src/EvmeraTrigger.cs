using UnityEngine;

/// <summary>
/// The table the Ice player walks onto at the end of the level; TablePlat is where it stands.
/// </summary>
public class EvmeraTrigger : MonoBehaviour
{
    public static Transform TablePlat;

    private void Awake()
    {
        TablePlat = transform;
    }
}
