using UnityEngine;

/// <summary>
/// Boss 6's slash: shown at the boss, pushed by the offset it is given, it hurts the player it
/// touches by its damage, then goes after its time.
/// </summary>
public class BossSlash_01 : MonoBehaviour
{
    [SerializeField]
    private float timeShow = 0.5f;

    public int SetDame { get; set; }

    public void Show(Transform boss, Vector2 offset)
    {
        transform.position = boss.position - (Vector3)offset.normalized;
        gameObject.SetActive(true);
        Destroy(gameObject, timeShow);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            PlayerController.instance.HitDame(SetDame, transform.position, true);
        }
    }
}
