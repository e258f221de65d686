// Stand-in for Spine's runtime (Spine): one animation playing on a track of an AnimationState,
// with its own time and speed.
namespace Spine
{
    public class TrackEntry
    {
        internal TrackEntry next;
        // Seconds of the previous entry's track time after which this queued entry starts.
        internal float startAfter;
        internal bool completeFired;

        internal TrackEntry(int trackIndex, Animation animation, bool loop)
        {
            TrackIndex = trackIndex;
            Animation = animation;
            Loop = loop;
        }

        /// <summary>Fired each time the animation reaches its end (every loop when looping).</summary>
        public event AnimationState.TrackEntryDelegate Complete;

        internal int TrackIndex { get; }

        public Animation Animation { get; }

        public bool Loop { get; }

        public float TimeScale { get; set; } = 1f;

        /// <summary>Seconds played on the track; setting it moves the animation to that time.</summary>
        public float TrackTime { get; set; }

        /// <summary>True once the track time has passed the animation's duration.</summary>
        public bool IsComplete => TrackTime >= Animation.Duration;

        internal void OnComplete() => Complete?.Invoke(this);

        public override string ToString() => Animation.Name;
    }
}
