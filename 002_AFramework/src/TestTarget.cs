using UnityEngine;

/// <summary>
/// Test component with an empty collision handler.
/// </summary>
public class TestTarget : MonoBehaviour
{
    /// <summary>
    /// Called when another object collides with this object's collider.
    /// </summary>
    /// <param name="col">Collision2D containing information about the collided object.</param>
    private void OnCollisionEnter2D(Collision2D col)
    {
    }
}
