// Stand-in for DOTween's static entry (DG.Tweening): the running tweens, advanced once a frame by
// the Engine loop, and the calls that create, find and kill them by id or target.
using System.Collections.Generic;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        internal static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }

        internal static void Remove(Tween tween) => tweens.Remove(tween);

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Tweener.Float(null, getter, setter, endValue, duration);
        }

        public static Tweener To(DOGetter<UnityEngine.Vector3> getter, DOSetter<UnityEngine.Vector3> setter, UnityEngine.Vector3 endValue, float duration)
        {
            return Tweener.Vector3(null, getter, setter, endValue, duration);
        }

        public static Sequence Sequence() => Add(new Sequence());

        public static Sequence Sequence(object target) => Add(new Sequence { target = target });

        /// <summary>The running tweens with this id, or null when there is none.</summary>
        public static List<Tween> GetTweensById(object id)
        {
            List<Tween> found = tweens.FindAll(t => t.active && Equals(t.id, id));
            return found.Count > 0 ? found : null;
        }

        /// <summary>Kills the tweens whose id or target is the given object; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.active && targetOrId != null && (Equals(tween.id, targetOrId) || ReferenceEquals(tween.target, targetOrId)))
                {
                    tween.Kill(complete);
                    count++;
                }
            }
            tweens.RemoveAll(t => !t.active);
            return count;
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

        /// <summary>Plays the paused tweens of the given target; returns how many.</summary>
        internal static int Play(object target)
        {
            int count = 0;
            foreach (Tween tween in tweens.FindAll(t => t.active && !t.playing && ReferenceEquals(t.target, target)))
            {
                tween.Play();
                count++;
            }
            return count;
        }

        /// <summary>Called by the Engine loop once a frame. A tween whose target was destroyed is
        /// killed without its callbacks.</summary>
        internal static void Update(float scaledDelta, float unscaledDelta)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.target is UnityEngine.Object target && target == null)
                {
                    tween.active = false;
                }
                if (tween.active)
                {
                    tween.Update(tween.independentUpdate ? unscaledDelta : scaledDelta);
                }
            }
            tweens.RemoveAll(t => !t.active);
        }
    }
}
