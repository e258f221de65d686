using UnityEngine;

/// <summary>
/// Trigger zone of a jet fan.
/// </summary>
public class jetFan : MonoBehaviour
{
    /// <summary>
    /// Called when an object enters the jet fan's trigger zone.
    /// </summary>
    /// <param name="coll">Collider of the object that entered the trigger.</param>
    private void OnTriggerEnter2D(Collider2D coll)
    {
    }

    /// <summary>
    /// Called every physics frame while an object is inside the jet fan's trigger zone.
    /// </summary>
    /// <param name="coll">Collider of the object inside the trigger.</param>
    private void OnTriggerStay2D(Collider2D coll)
    {
    }
}
