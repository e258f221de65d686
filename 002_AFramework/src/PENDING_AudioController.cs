using UnityEngine;

// Placeholder until issue 4 (Level session) lands AudioController: only the members the
// stick-clash mode calls.
public class AudioController : SingletonMonoBehaviour<AudioController>
{
    public static AudioController Ins => Instance;

    public AudioClip lose;

    public void PlaySound(AudioClip clip)
    {
    }
}
