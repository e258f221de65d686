using UnityEngine;

/// <summary>
/// Placeholder for issue 4's SoundManager: only what the player files call.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    public static SoundManager soundManager => Instance;

    public void PlaySFX(SFX.Type type)
    {
    }

    public void PlayingSoundAtLocation(GameObject source, string clipName, float volume, float pitch)
    {
    }
}
