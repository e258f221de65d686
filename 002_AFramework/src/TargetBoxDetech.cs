using UnityEngine;

/// <summary>
/// The point in front of the player from which a pushable box is looked for.
/// </summary>
public class TargetBoxDetech : MonoBehaviour
{
}
