using UnityEngine;

/// <summary>
/// Physics-based boss key that shows a tutorial prompt when the player touches it.
/// </summary>
public class KeyLevelBoss : MonoBehaviour
{
    [SerializeField] private Rigidbody2D rb2;

    private void OnEnable()
    {
        AddForce();
    }

    /// <summary>
    /// Each call adds another 200 units of upward force. How high the key jumps depends on the
    /// body's mass.
    /// </summary>
    public void AddForce()
    {
        // Give a fixed upward force so that the key "bounces"
        rb2.AddForce(new Vector2(0, 200));
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        // This is a collision callback, so prompt "5" needs a non-trigger collider.
        if (col.collider.CompareTag("Player"))
        {
            WhitePointTutorial.instance.OnTutorial("5");
        }
    }
}
