using UnityEngine;

public class Rotate_Object : MonoBehaviour
{
    /// <summary>
    /// This many degrees are added each physics step. For example, 5 at a 0.02 s step turns 250
    /// degrees per second.
    /// </summary>
    public int RotateSpeed;          // Speed of rotation
    public Transform ItemGraphics;   // Target object to rotate

    // Called every fixed physics step
    void FixedUpdate()
    {
        // Rotate the target object around the Z-axis
        ItemGraphics.Rotate(0, 0, RotateSpeed);
    }
}
