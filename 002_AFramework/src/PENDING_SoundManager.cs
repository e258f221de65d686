using UnityEngine;

/// <summary>
/// Placeholder for issue 4's class: only what the traps call.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    public static SoundManager ShareInstance => Instance;

    public void PlaySFXe(string clipName)
    {
        Debug.Log("SFX " + clipName);
    }
}
