using UnityEngine;


/// <summary>
/// Triggers falling rocks when the player enters the trigger zone.
/// </summary>
public class TriggerRock : MonoBehaviour
{
    [SerializeField] private FallingRock falling;

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.CompareTag("Player"))
        {
            float playerY = coll.transform.position.y;
            // The rock must be at least 10 units below the player. With the player at y 3, the
            // rock must be at y -7 or lower. This is checked on entry only.
            if (falling.transform.position.y <= playerY - 10f) // Check rock height relative to player
            {
                falling.gameObject.SetActive(true); // Enable the rock falling object
                falling.EneableRock(); // Start rock falling logic
                this.gameObject.SetActive(false); // Disable this trigger after activation
            }
        }
    }
}
