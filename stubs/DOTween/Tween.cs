// Stand-in for DOTween (DG.Tweening), written from the project's calls: a tween's clock, its delay,
// loops and callbacks. The Engine loop advances it through DOTween.Update, on scaled or unscaled time.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public abstract class Tween
    {
        public TweenCallback onComplete;
        internal TweenCallback onStart;
        internal TweenCallback onStepComplete;

        internal object id;
        internal object target;
        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool independentUpdate;
        internal bool isRelative;
        internal bool isSpeedBased;
        internal bool autoKill = true;

        internal bool active = true;
        internal bool playing = true;
        internal bool nested;
        internal bool started;
        private bool completed;

        // Seconds since the start, delay included, and the position past the delay over all loops.
        private float time;
        private float position;

        internal bool Infinite => loops < 0 && duration > 0f;

        private int Loops => duration > 0f ? loops : 1;

        internal float FullDuration => Infinite ? float.PositiveInfinity : delay + duration * Loops;

        public void Kill(bool complete = false)
        {
            if (!active)
            {
                return;
            }
            if (complete && !completed && !Infinite)
            {
                Goto(FullDuration);
            }
            active = false;
        }

        /// <summary>True once the tween has played to its end, also after it was killed by that.</summary>
        public bool IsComplete() => completed;

        internal void Update(float dt)
        {
            if (active && playing)
            {
                Goto(time + dt);
            }
        }

        internal void Play() => playing = true;

        /// <summary>Back to the start (before the delay), its values too, and playing.</summary>
        internal void Restart()
        {
            Rewind();
            playing = true;
        }

        internal void Rewind()
        {
            time = 0f;
            position = 0f;
            completed = false;
            RewindValues();
        }

        /// <summary>Puts the values back where they were at the start.</summary>
        internal virtual void RewindValues()
        {
            if (started)
            {
                Apply(0f);
            }
        }

        /// <summary>Moves the tween to the given time since its start: values, loop steps and callbacks.</summary>
        internal void Goto(float newTime)
        {
            time = newTime;
            if (time < delay || !active || completed && time >= FullDuration)
            {
                return;
            }
            int stepsBefore = CompletedLoops(position);
            if (!started)
            {
                started = true;
                Startup();
                Call(onStart);
                if (!active)
                {
                    return;
                }
            }
            float total = Infinite ? float.PositiveInfinity : duration * Loops;
            position = Math.Min(time - delay, total);
            Apply(LoopTime(position, total));
            for (int step = stepsBefore; step < CompletedLoops(position) && active; step++)
            {
                Call(onStepComplete);
            }
            if (position >= total && !completed && active)
            {
                completed = true;
                Call(onComplete);
                if (autoKill && !nested)
                {
                    Kill();
                }
            }
        }

        private int CompletedLoops(float at)
        {
            if (duration <= 0f)
            {
                return started ? 1 : 0;
            }
            int done = (int)(at / duration + 1E-05f);
            return Infinite ? done : Math.Min(done, Loops);
        }

        // The time inside the current loop; a Yoyo tween runs its odd loops backwards.
        private float LoopTime(float at, float total)
        {
            if (duration <= 0f)
            {
                return 0f;
            }
            int loop = at >= total ? Loops - 1 : (int)(at / duration);
            float local = Math.Min(at - loop * duration, duration);
            return loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - local : local;
        }

        /// <summary>Runs once, when the delay has passed: start values are read here.</summary>
        internal virtual void Startup()
        {
        }

        /// <summary>Sets the values for the given time inside one loop (0..duration).</summary>
        internal abstract void Apply(float loopTime);

        internal static void Call(TweenCallback callback)
        {
            try
            {
                callback?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
