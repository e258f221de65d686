using UnityEngine;

/// <summary>
/// A bomb an enemy throws: Init throws it out on the side of its owner it starts from; touching
/// the player hurts it, and once checkDes is set the bomb goes back to the bullet pool.
/// </summary>
public class BulletCtr : MonoBehaviour
{
    [SerializeField]
    private int dame = 1;

    public bool checkDes;

    public void Init(float _force, MonoBehaviour _owner)
    {
        this.checkDes = false;
        float side = (base.transform.position.x < _owner.transform.position.x) ? -1f : 1f;
        base.GetComponent<Rigidbody2D>().velocity = new Vector2(side * _force, _force);
    }

    private void Update()
    {
        if (this.checkDes)
        {
            this.checkDes = false;
            PoolLoader.Instance.PoolBullet.despawnObject(base.gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        this.HitPlayer(coll.gameObject);
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        this.HitPlayer(coll.gameObject);
    }

    private void HitPlayer(GameObject other)
    {
        PlayerController player = other.GetComponent<PlayerController>();
        if (player != null && !this.checkDes)
        {
            player.HitDame(this.dame, base.transform.position, true);
            this.checkDes = true;
        }
    }
}
