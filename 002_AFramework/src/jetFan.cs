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
        // The fan catches the player: its fall stops.
        Rigidbody2D body = coll.GetComponent<Rigidbody2D>();
        if (coll.CompareTag("Player") && body != null && Vector2.Dot(body.velocity, transform.up) < 0f)
        {
            body.velocity -= (Vector2)transform.up * Vector2.Dot(body.velocity, transform.up);
        }
    }

    /// <summary>
    /// Called every physics frame while an object is inside the jet fan's trigger zone.
    /// </summary>
    /// <param name="coll">Collider of the object inside the trigger.</param>
    private void OnTriggerStay2D(Collider2D coll)
    {
        // Then it lifts the player along the fan's up, harder than gravity pulls.
        Rigidbody2D body = coll.GetComponent<Rigidbody2D>();
        if (coll.CompareTag("Player") && body != null)
        {
            body.AddForce((Vector2)transform.up * LiftForce * body.mass);
        }
    }

    private const float LiftForce = 30f;
}
