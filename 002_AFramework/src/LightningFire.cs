using System;
using UnityEngine;

/// <summary>
/// A boss's lightning: after its delay it strikes for its duration, hurting the player it touches
/// once, then calls back its end. Its reach (from left, width wide, up to top) and facing are the
/// art's: the beam object placed in the prefab covers them.
/// </summary>
public class LightningFire : MonoBehaviour
{
    [SerializeField]
    private GameObject beam;

    private int damage;
    private Action onEnd;
    private float delay;
    private float timeLeft;
    private bool hasHit;

    public void Init(int damage, Action onEnd, float left, float width, float top, float delay, float duration, bool flipX, bool isBeam)
    {
        this.damage = damage;
        this.onEnd = onEnd;
        this.delay = delay;
        this.timeLeft = duration;
        hasHit = false;
        if (beam != null)
        {
            beam.SetActive(delay <= 0f);
        }
    }

    private void Update()
    {
        if (onEnd == null)
        {
            return;
        }
        if (delay > 0f)
        {
            delay -= Time.deltaTime;
            if (delay <= 0f && beam != null)
            {
                beam.SetActive(true);
            }
            return;
        }
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0f)
        {
            Action end = onEnd;
            onEnd = null;
            end();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!hasHit && delay <= 0f && onEnd != null && collision.CompareTag("Player"))
        {
            hasHit = true;
            PlayerController.instance.HitDame(damage, transform.position, true);
        }
    }
}
