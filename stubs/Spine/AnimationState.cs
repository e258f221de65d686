// Stand-in for Spine's runtime (Spine): the tracks of animations playing on a skeleton. Update
// moves each track's time; an animation's events fire as the time passes them, Complete fires as
// it passes the end (each loop when looping), and queued animations start after their delay.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        private readonly SkeletonData data;
        private readonly List<TrackEntry> tracks = new List<TrackEntry>();

        internal AnimationState(SkeletonData data)
        {
            this.data = data;
        }

        public event TrackEntryDelegate Start;

        public event TrackEntryDelegate End;

        public event TrackEntryDelegate Complete;

        public event TrackEntryEventDelegate Event;

        public float TimeScale { get; set; } = 1f;

        /// <summary>Plays the animation on the track at once, ending what played there.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry(trackIndex, data.GetAnimation(animationName), loop);
            SetCurrent(trackIndex, entry);
            return entry;
        }

        /// <summary>Queues the animation after the last one on the track: delay seconds after that
        /// one starts, or when it completes for a delay of 0 or less.</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            var entry = new TrackEntry(trackIndex, data.GetAnimation(animationName), loop);
            TrackEntry last = GetCurrent(trackIndex);
            if (last == null)
            {
                SetCurrent(trackIndex, entry);
                return entry;
            }
            while (last.next != null)
            {
                last = last.next;
            }
            float duration = last.Animation.Duration;
            entry.startAfter = delay > 0f ? delay : !last.Loop ? Math.Max(duration, last.TrackTime) : duration > 0f ? duration * ((int)(last.TrackTime / duration) + 1) : 0f;
            last.next = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex) => trackIndex < tracks.Count ? tracks[trackIndex] : null;

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                ClearTrack(i);
            }
        }

        public void ClearTrack(int trackIndex)
        {
            if (GetCurrent(trackIndex) != null)
            {
                SetCurrent(trackIndex, null);
            }
        }

        /// <summary>Whether any track has an animation to pose the skeleton with (poses are not
        /// computed here).</summary>
        public bool Apply(Skeleton skeleton) => tracks.Exists(t => t != null);

        internal void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry entry = tracks[i];
                if (entry != null)
                {
                    Advance(entry, delta * TimeScale * entry.TimeScale);
                }
            }
        }

        private void SetCurrent(int trackIndex, TrackEntry entry)
        {
            while (tracks.Count <= trackIndex)
            {
                tracks.Add(null);
            }
            TrackEntry old = tracks[trackIndex];
            tracks[trackIndex] = entry;
            if (old != null)
            {
                End?.Invoke(old);
            }
            if (entry != null)
            {
                Start?.Invoke(entry);
            }
        }

        private bool IsCurrent(TrackEntry entry) => GetCurrent(entry.TrackIndex) == entry;

        private void Advance(TrackEntry entry, float delta)
        {
            float from = entry.TrackTime;
            float to = from + delta;
            entry.TrackTime = to;
            float duration = entry.Animation.Duration;
            if (!entry.Loop || duration <= 0f)
            {
                FireEvents(entry, from, Math.Min(to, duration), to >= duration);
                if (to >= duration && (!entry.completeFired || entry.Loop) && IsCurrent(entry))
                {
                    entry.completeFired = true;
                    FireComplete(entry);
                }
            }
            else
            {
                for (int loop = (int)(from / duration); loop * duration < to && IsCurrent(entry); loop++)
                {
                    float start = loop * duration;
                    bool ends = to >= start + duration;
                    FireEvents(entry, Math.Max(from, start) - start, Math.Min(to, start + duration) - start, ends);
                    if (ends && IsCurrent(entry))
                    {
                        FireComplete(entry);
                    }
                }
            }
            TrackEntry next = entry.next;
            if (next != null && IsCurrent(entry) && entry.TrackTime >= next.startAfter)
            {
                float overflow = entry.TrackTime - next.startAfter;
                SetCurrent(entry.TrackIndex, next);
                Advance(next, overflow);
            }
        }

        // The events with from <= time < to, and at the end too when the animation reached it.
        private void FireEvents(TrackEntry entry, float from, float to, bool toEnd)
        {
            foreach (Event e in entry.Animation.events)
            {
                if (e.Time >= from && (e.Time < to || toEnd && e.Time <= to) && IsCurrent(entry))
                {
                    Event?.Invoke(entry, e);
                }
            }
        }

        private void FireComplete(TrackEntry entry)
        {
            entry.OnComplete();
            Complete?.Invoke(entry);
        }
    }
}
