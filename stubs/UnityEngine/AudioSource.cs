// Stand-ins for Unity's audio (the host engine is not rebuilt): a source plays a clip for the
// clip's length of real time (unscaled, as sound is), making no sound.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private bool playing;
        private float clipEnd;
        private float oneShotEnd;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool mute { get; set; }

        public bool loop { get; set; }

        /// <summary>While the clip (looping or within its length) or a one-shot plays.</summary>
        public bool isPlaying => (playing && (loop || Time.unscaledTime < clipEnd)) || Time.unscaledTime < oneShotEnd;

        public void Play()
        {
            playing = clip != null;
            clipEnd = Time.unscaledTime + (clip != null ? clip.length : 0f);
        }

        public void Stop()
        {
            playing = false;
            oneShotEnd = 0f;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip != null)
            {
                oneShotEnd = Mathf.Max(oneShotEnd, Time.unscaledTime + clip.length);
            }
        }
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds; a blank clip lasts one.</summary>
        public float length { get; internal set; } = 1f;
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
