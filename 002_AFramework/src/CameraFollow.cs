using UnityEngine;

/// <summary>
/// The camera that follows the fight; it knows whether a fight is on.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public static CameraFollow current;

    public bool isFighting;

    private void Awake()
    {
        current = this;
    }

    public void IsFighting(bool value)
    {
        isFighting = value;
    }
}
