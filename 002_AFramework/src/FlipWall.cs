using UnityEngine;

/// <summary>
/// Marks a boss that turns around at walls.
/// </summary>
public class FlipWall : MonoBehaviour
{
}
