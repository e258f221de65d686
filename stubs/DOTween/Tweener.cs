// Stand-in for DOTween's Tweener (DG.Tweening): a tween of one value from where it is when the
// tween starts to an end value (or by it, when relative), along the tween's ease.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        // Reads the start value (and the end, when relative) and returns the distance to travel.
        private Func<float> startup;
        private Action<float> apply;

        /// <summary>A tween of a value that getter reads and setter writes.</summary>
        internal static Tweener Create<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add, Func<T, T, float> distance)
        {
            T start = default;
            T end = endValue;
            var tweener = new Tweener { target = target, duration = duration };
            tweener.startup = () =>
            {
                start = getter();
                end = tweener.isRelative ? add(start, endValue) : endValue;
                return distance(start, end);
            };
            tweener.apply = eased => setter(lerp(start, end, eased));
            return DOTween.Add(tweener);
        }

        /// <summary>A tween whose start is read by startup (which returns the distance) and whose
        /// value at each eased progress is set by apply.</summary>
        internal static Tweener Create(object target, float duration, Func<float> startup, Action<float> apply)
        {
            return DOTween.Add(new Tweener { target = target, duration = duration, startup = startup, apply = apply });
        }

        internal static Tweener Float(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Create(target, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => Math.Abs(b - a));
        }

        internal static Tweener Vector2(object target, DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Create(target, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, UnityEngine.Vector2.Distance);
        }

        internal static Tweener Vector3(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Create(target, getter, setter, endValue, duration, UnityEngine.Vector3.LerpUnclamped, (a, b) => a + b, UnityEngine.Vector3.Distance);
        }

        internal override void Startup()
        {
            float distance = startup();
            if (isSpeedBased)
            {
                // The duration given was a speed in units per second.
                duration = duration > 0f ? distance / duration : 0f;
            }
        }

        internal override void Apply(float loopTime)
        {
            apply(EaseCurve.Evaluate(ease, duration > 0f ? loopTime / duration : 1f));
        }
    }
}
