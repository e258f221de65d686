using UnityEngine;

/// <summary>
/// Boss 6's third attack: a slash turned the way the boss faces that flies from the boss to a
/// target and hurts the player it touches by its damage.
/// </summary>
public class BossSlash_03 : MonoBehaviour
{
    [SerializeField]
    private float speed = 10f;

    private Vector3 target;

    public int SetDame { get; set; }

    public void SetAngleDirection(Transform boss)
    {
        transform.localScale = new Vector3(boss.localScale.x, 1f, 1f);
    }

    public void Show(Transform boss, Vector3 target)
    {
        transform.position = boss.position;
        this.target = target;
        gameObject.SetActive(true);
    }

    private void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (transform.position == target)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            PlayerController.instance.HitDame(SetDame, transform.position, true);
        }
    }
}
