using UnityEngine;

/// <summary>
/// The level's boss and whether it is immune: an immune boss takes no hits.
/// </summary>
public class BossController : SingletonMonoBehaviour<BossController>
{
    public BossBase Boss;

    public bool isImmunity;

    public void BossImmunity(bool isImmunity)
    {
        this.isImmunity = isImmunity;
    }
}
