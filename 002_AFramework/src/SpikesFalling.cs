using UnityEngine;

public class SpikesFalling : MonoBehaviour
{
    [SerializeField]
    private Rigidbody2D rigidbody2D;

    [SerializeField]
    private float gravityValue;

    private bool falling;

    private void Awake()
    {
        // The spike stays frozen until first contact.
        this.rigidbody2D.constraints = RigidbodyConstraints2D.FreezeAll;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Player"))
        {
            // A Player collision or Spider trigger both use the same falling flag. The first
            // contact drops the spike, and any later contact calls DestroySpike.
            if (this.falling)
            {
                this.DestroySpike();
            }
            this.falling = true;
            this.rigidbody2D.constraints = RigidbodyConstraints2D.None;
            // gravityValue becomes the gravity scale. 0 unfreezes the spike without making it
            // fall.
            this.rigidbody2D.gravityScale = this.gravityValue;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Spider"))
        {
            if (this.falling)
            {
                this.DestroySpike();
            }
            this.falling = true;
            this.rigidbody2D.constraints = RigidbodyConstraints2D.None;
            this.rigidbody2D.gravityScale = this.gravityValue;
        }
    }

    /// <summary>
    /// A spike that is already falling is spent when it hits.
    /// </summary>
    private void DestroySpike()
    {
        Destroy(this.gameObject);
    }
}
