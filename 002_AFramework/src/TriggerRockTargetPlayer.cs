using UnityEngine;


/// <summary>
/// Triggers a falling rock hazard only when the rock is near the player.
/// </summary>
public class TriggerRockTargetPlayer : MonoBehaviour
{
    // Reference to the falling rock object controlled by this trigger
    [SerializeField] private FallingRock falling;

    // When another collider enters the trigger zone
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // If the colliding object belongs to the player
        if (coll.CompareTag("Player"))
        {
            // Player's vertical position
            float playerY = coll.transform.position.y;

            // If the rock is at least 10 units below the player, activate fall
            if (falling.transform.position.y <= playerY - 10f)
            {
                falling.gameObject.SetActive(true);
                falling.EneableRock();
                this.gameObject.SetActive(false); // Disable this trigger after activation
            }
        }
    }

    // Keep checking while the player stays inside the trigger zone
    private void OnTriggerStay2D(Collider2D coll)
    {
        // The stay check lets a player who entered while too close still set off the rock once
        // they are 10 units above it.
        if (coll.CompareTag("Player"))
        {
            float playerY = coll.transform.position.y;
            // Same test as on enter: rock y at most player y minus 10. A player at y 15 sets it
            // off only when the rock is at y 5 or lower.
            if (falling.transform.position.y <= playerY - 10f)
            {
                falling.gameObject.SetActive(true);
                falling.EneableRock();
                // Deactivating this trigger stops both callbacks, so the rock is started at most
                // once.
                this.gameObject.SetActive(false);
            }
        }
    }
}
