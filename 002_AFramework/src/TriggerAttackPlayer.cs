using DG.Tweening;
using UnityEngine;

/// <summary>
/// Handles trigger-based damage on the player while the player stays in contact.
/// </summary>
public class TriggerAttackPlayer : MonoBehaviour
{
    /// <summary>
    /// Damage value that this object can inflict on the player.
    /// </summary>
    [Range(1, 2)]
    [Header("Attack Power")]
    [SerializeField] private int dameAttack;

    /// <summary>
    /// Called when something enters the trigger.
    /// </summary>
    /// <param name="coll">The Collider2D of the object that entered the trigger.</param>
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // The first touch hits and knocks the player back.
        PlayerController player = coll.GetComponent<PlayerController>();
        if (player != null)
        {
            player.HitDame(dameAttack, transform.position, true);
        }
    }

    /// <summary>
    /// Called while something stays inside the trigger.
    /// Applies continuous damage (Damage over Time) if the player remains in contact.
    /// </summary>
    /// <param name="coll">The Collider2D of the object staying in the trigger.</param>
    private void OnTriggerStay2D(Collider2D coll)
    {
        // This runs on every physics step while the collider stays inside. It matches any collider
        // carrying a PlayerController, whatever its tag.
        PlayerController player = coll.GetComponent<PlayerController>();
        if (player != null)
        {
            // The hit comes from this trap's position. Nothing here limits the rate, so any
            // spacing between hits has to come from HitDame.
            player.HitDame(dameAttack, transform.position, false); // Damage over Time
        }
    }
}
