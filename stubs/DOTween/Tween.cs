// Stand-in for DOTween (DG.Tweening), written from the project's calls: tweens advanced by the
// Engine loop, on scaled or unscaled time, with their callbacks.
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal float delay;
        internal float duration;
        internal float elapsed;
        internal bool independentUpdate;
        internal TweenCallback onComplete;

        public bool active { get; internal set; } = true;

        public void Kill(bool complete = false)
        {
            if (active && complete)
            {
                Finish();
            }
            active = false;
        }

        public bool IsActive() => active;

        // Advances by dt seconds; completes the tween when its delay and duration have passed.
        internal void Update(float dt)
        {
            elapsed += dt;
            if (elapsed >= delay + duration)
            {
                Finish();
                active = false;
            }
        }

        private void Finish()
        {
            active = false;
            onComplete?.Invoke();
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        internal static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }

        public static int KillAll(bool complete = false)
        {
            int count = tweens.Count;
            foreach (Tween tween in tweens.ToArray())
            {
                tween.Kill(complete);
            }
            tweens.Clear();
            return count;
        }

        /// <summary>Called by the Engine loop once a frame.</summary>
        internal static void Update(float scaledDelta, float unscaledDelta)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.active)
                {
                    tween.Update(tween.independentUpdate ? unscaledDelta : scaledDelta);
                }
            }
            tweens.RemoveAll(t => !t.active);
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTween.Add(new Tween { delay = delay, onComplete = callback, independentUpdate = ignoreTimeScale });
        }
    }
}
