/*
 * A gem that pops upward with a random sideways speed when enabled. Once it starts to fall, it
 * leaves the physics and slides toward the gem counter until it is close enough to be counted and
 * despawned. If it hits an Obstacle first, it spawns the vFX effect, plays a sound and despawns.
 * isMove separates the physics phase from the homing phase, and AddForce resets it.
 */
using UnityEngine;

public class GemItem : MonoBehaviour
{
    [SerializeField] private Rigidbody2D rb2;
    [SerializeField] private BoxCollider2D boxCollider2D;
    [SerializeField] private GameObject vFX;
    private bool isMove;
    private Transform targetMove;

    void OnEnable()
    {
        this.rb2 = base.GetComponent<Rigidbody2D>();
        this.rb2.simulated = false;
        this.boxCollider2D.enabled = true;
        this.AddForce();
    }

    public void AddForce()
    {
        this.isMove = false;
        this.rb2.simulated = true;
        this.rb2.velocity = new Vector2(0, 5);
        // The y of 5 set on the line above is kept, so an x of 1.3 from BaseHelper.RandomRange(-2,
        // 2) gives a velocity of (1.3, 5).
        float x = BaseHelper.RandomRange(-2, 2);
        this.rb2.velocity = new Vector2(x, this.rb2.velocity.y);
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Obstacle")
        {
            this.rb2.velocity = new Vector2(0, 0);
            SimplePool2.Spawn(this.vFX, base.transform.position, Quaternion.identity);
            EventController.OnSFX(ZalnorioConstants.SFX_BOM2);
            SimplePool2.Despawn(base.gameObject);
        }

    }

    /// <summary>
    /// At the top of its pop the gem leaves the physics and flies to the gem counter; within 2
    /// units of it the gem is counted among the level's gems and despawns.
    /// </summary>
    private void FixedUpdate()
    {
        // A negative y velocity marks the top of the pop. Turning simulated off stops gravity from
        // pulling the gem while it homes in.
        if (!this.isMove && this.rb2.velocity.y < 0)
        {
            this.isMove = true;
            this.rb2.simulated = false;
            this.targetMove = GamePlayCanvasController.instance.GetGemCounter();
        }
        if (this.isMove && this.targetMove != null)
        {
            base.transform.position = Vector3.Slerp(this.transform.position, this.targetMove.position, Time.fixedDeltaTime * 1.5f);
            if (Vector3.Distance(this.transform.position, this.targetMove.transform.position) <= 2)
            {
                ComboButtonController.instance.gemInGame.Add(1);
                SimplePool2.Despawn(base.gameObject);
            }
        }

    }
}
