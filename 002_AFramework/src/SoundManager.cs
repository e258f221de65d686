using System.Collections;
using System.IO;
using MoreMountains.NiceVibrations;
using UnityEngine;

/// <summary>
/// The game's one sound player, read under the names its callers use: effects are found by clip
/// name (an enum value's name, or a file name whose extension is dropped) and played once on the
/// effect source while sound is on; music plays on the music source while music is on.
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    public const string CONGRATS = "congrats";
    public const string LOSE = "lose";

    public enum SoundName
    {
        boss08_Scream,
        boss08_Jump,
        boss08_Drop,
        boss08_Hurt
    }

    public enum SoundEffect
    {
        SFX_05_GET_GOLD_HEART_COIN,
        SFX_08_POINT,
        SFX_11_TARGET_FLY_TO,
        SFX_SPINER_0108
    }

    [SerializeField] private AudioSource sfxSource;
    [SerializeField] private AudioSource musicSource;
    [SerializeField] private AudioClip[] clips;

    public AudioClip lose;

    public AudioClip clickPopup, premium, unlock;

    public static SoundManager ShareInstance => Instance;

    public static SoundManager soundManager => Instance;

    public static SoundManager Ins => Instance;

    public void PlaySoundEffect(string clipName)
    {
        Play(FindClip(clipName));
    }

    public void PlaySoundEffect(SoundEffect soundEffect, float delay)
    {
        StartCoroutine(PlayLater(soundEffect.ToString(), delay));
    }

    public void PlaySFX(string clipName, float volume = 1f)
    {
        AudioClip clip = FindClip(clipName);
        if (clip != null && PlayerPrefs.GetInt(GameController.SoundKey, 1) == 1)
        {
            sfxSource.PlayOneShot(clip, volume);
        }
    }

    public void PlaySFX(SFX.Type type)
    {
        PlaySoundEffect(type.ToString());
    }

    public void PlaySfx(SfxType type)
    {
        PlaySoundEffect(type.ToString());
    }

    public void PlaySound(SOUNDCLIP clip)
    {
        PlaySoundEffect(clip.ToString());
    }

    /// <summary>
    /// A haptic while vibration is on: level 2 and up is a medium impact, below a selection tick.
    /// </summary>
    public void Vibration(int level)
    {
        if (PlayerPrefs.GetInt(GameController.VibrateKey, 1) == 1)
        {
            MMVibrationManager.Haptic(level >= 2 ? HapticTypes.MediumImpact : HapticTypes.Selection);
        }
    }

    public void PlaySFXe(string clipName)
    {
        PlaySoundEffect(clipName);
    }

    public void PlaySound(string clipName)
    {
        PlaySoundEffect(clipName);
    }

    public void PlaySound(AudioClip clip)
    {
        Play(clip);
    }

    public void playSoundAsync(SoundName soundName)
    {
        PlaySoundEffect(soundName.ToString());
    }

    public void OnClipPlay(string clipName)
    {
        PlaySoundEffect(clipName);
    }

    public void PlayingSoundAtLocation(GameObject source, string clipName, float volume, float pitch)
    {
        PlaySFX(clipName, volume);
    }

    public void PlaySoundClickButton()
    {
        PlaySoundEffect("click");
    }

    public void SFX_PurchaseSucceed()
    {
        PlaySoundEffect("purchase_succeed");
    }

    public void audioSfxEnemyTakeDameOfBullet(object[] value)
    {
        PlaySoundEffect("enemy_take_dame");
    }

    /// <summary>
    /// An effect plays once on the effect source; with loop it plays as music on the music
    /// source instead.
    /// </summary>
    public void Play(AudioClip clip, bool loop = false)
    {
        if (clip == null)
        {
            return;
        }
        if (loop)
        {
            if (PlayerPrefs.GetInt(GameController.MusicKey, 1) == 1)
            {
                musicSource.clip = clip;
                musicSource.loop = true;
                musicSource.Play();
            }
        }
        else if (PlayerPrefs.GetInt(GameController.SoundKey, 1) == 1)
        {
            sfxSource.PlayOneShot(clip);
        }
    }

    public void StopMusic()
    {
        musicSource.Stop();
    }

    private IEnumerator PlayLater(string clipName, float delay)
    {
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }
        PlaySoundEffect(clipName);
    }

    private AudioClip FindClip(string clipName)
    {
        string name = Path.GetFileNameWithoutExtension(clipName);
        foreach (AudioClip clip in clips)
        {
            if (clip != null && clip.name == name)
            {
                return clip;
            }
        }
        Debug.LogWarning("Sound not found: " + clipName);
        return null;
    }
}
