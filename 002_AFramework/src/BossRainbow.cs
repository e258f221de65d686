using UnityEngine;

/// <summary>
/// Boss 6's rainbow: shown in front of the boss for its time, hurting the player it touches.
/// </summary>
public class BossRainbow : MonoBehaviour
{
    [SerializeField]
    private int dame = 1;

    [SerializeField]
    private float timeShow = 0.8f;

    public void ShowBeft(Transform boss)
    {
        transform.position = boss.position;
        transform.localScale = boss.localScale;
        gameObject.SetActive(true);
        Destroy(gameObject, timeShow);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            PlayerController.instance.HitDame(dame, transform.position, true);
        }
    }
}
