using System.Collections.Generic;
using UnityEngine;

// Placeholder until issue 4 (Level session) lands AudioController (the enemies call it as
// AudioControl): only the members the enemies call.
public class AudioController : SingletonMonoBehaviour<AudioController>
{
    [SerializeField] private AudioSource sfxSource;
    [SerializeField] private List<AudioClip> clips = new List<AudioClip>();

    public void OnClipPlay(string clipName)
    {
        AudioClip clip = clips.Find(c => c != null && c.name == clipName);
        if (clip != null && sfxSource != null)
        {
            sfxSource.PlayOneShot(clip);
        }
    }

    public void audioSfxEnemyTakeDameOfBullet(object[] _value)
    {
        OnClipPlay("Esm_TakeDame");
    }
}
