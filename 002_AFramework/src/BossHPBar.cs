using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A boss's health bar: its fill moves toward the health fraction at the speed the bar is given,
/// so a slower bar behind a faster one trails the damage.
/// </summary>
public class BossHPBar : MonoBehaviour
{
    [SerializeField]
    private Image fill;

    private float target = 1f;

    private float speed;

    public void SetPercentHP(float hp, float maxHp, int fillSpeed)
    {
        target = maxHp > 0f ? Mathf.Clamp01(hp / maxHp) : 0f;
        speed = fillSpeed;
    }

    private void Update()
    {
        fill.fillAmount = Mathf.MoveTowards(fill.fillAmount, target, speed * Time.deltaTime);
    }
}
