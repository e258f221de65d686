using UnityEngine;

/// <summary>
/// Keeps ads away for a while: after an app open ad, the next waits adResumeTime seconds.
/// </summary>
public class AdDisableManager : SingletonMonoBehaviour<AdDisableManager>
{
    [SerializeField]
    private float adResumeTime = 30f;

    public float GetAdResumeTime()
    {
        return adResumeTime;
    }
}
