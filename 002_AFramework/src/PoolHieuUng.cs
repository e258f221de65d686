using UnityEngine;

/// <summary>
/// The effects of a hit: a hit shows by its sound, named.
/// </summary>
public class PoolHieuUng : SingletonMonoBehaviour<PoolHieuUng>
{
    public void ShowHit(string name)
    {
        SoundManager.Instance.PlaySFX(name);
    }
}
