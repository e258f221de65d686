using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The boss fight's canvas: the boss's bar, 0 to 1.
/// </summary>
public class CanvasBossGame : SingletonMonoBehaviour<CanvasBossGame>
{
    [SerializeField]
    private Image barBossHP;

    public float progressBarBossHP
    {
        get
        {
            return barBossHP.fillAmount;
        }
        set
        {
            barBossHP.fillAmount = value;
        }
    }
}
