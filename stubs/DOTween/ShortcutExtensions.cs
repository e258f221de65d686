// Stand-in for DOTween's shortcuts (DG.Tweening): tweens of a Transform or RectTransform, whose
// target is that component (an AudioSource's volume and a ScrollRect's position too), and the
// calls that kill or play a component's tweens.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.Vector3(target, () => target.position, v => target.position = Snap(v, snapping), endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Float(target, () => target.position.x, x => target.position = new Vector3(Snap(x, snapping), target.position.y, target.position.z), endValue, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Float(target, () => target.position.y, y => target.position = new Vector3(target.position.x, Snap(y, snapping), target.position.z), endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.Vector3(target, () => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Float(target, () => target.localPosition.x, x => target.localPosition = new Vector3(Snap(x, snapping), target.localPosition.y, target.localPosition.z), endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Float(target, () => target.localPosition.y, y => target.localPosition = new Vector3(target.localPosition.x, Snap(y, snapping), target.localPosition.z), endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Vector3(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return Tweener.Float(target, () => target.localScale.x, x => target.localScale = new Vector3(x, target.localScale.y, target.localScale.z), endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Tweener.Float(target, () => target.localScale.y, y => target.localScale = new Vector3(target.localScale.x, y, target.localScale.z), endValue, duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration, mode);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, () => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v), endValue, duration, mode);
        }

        /// <summary>Moves to endValue along numJumps arcs of jumpPower height.</summary>
        public static Tweener DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            // DOTween's DOLocalJump builds the jump as a Sequence and returns that Sequence. This
            // stub instead returns one Tweener, which moves toward the end on the eased progress
            // and adds the hops to y on that same progress.
            Vector3 start = default;
            Tweener tweener = null;
            tweener = Tweener.Create(target, duration, () =>
            {
                start = target.localPosition;
                return Vector3.Distance(start, tweener.isRelative ? start + endValue : endValue);
            }, eased =>
            {
                Vector3 end = tweener.isRelative ? start + endValue : endValue;
                float hop = eased * Math.Max(1, numJumps) % 1f;
                Vector3 position = Vector3.LerpUnclamped(start, end, eased);
                position.y += eased >= 1f ? 0f : jumpPower * 4f * hop * (1f - hop);
                target.localPosition = Snap(position, snapping);
            });
            return tweener;
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Tweener.Vector2(target, () => target.anchoredPosition, v => target.anchoredPosition = Snap(v, snapping), endValue, duration);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.Float(target, () => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(Snap(x, snapping), target.anchoredPosition.y), endValue, duration);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Tweener.Vector2(target, () => target.sizeDelta, v => target.sizeDelta = Snap(v, snapping), endValue, duration);
        }

        /// <summary>Shakes the anchored position around where it was, by up to strength, fading
        /// out to rest there at the end.</summary>
        public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, float strength)
        {
            // Vibrato is fixed here at 10 shakes a second, and each offset takes a fully random
            // direction. In DOTween, DOShakeAnchorPos takes vibrato, randomness, snapping and
            // fadeOut as arguments.
            const int vibrato = 10;
            Vector2 start = default;
            Vector2[] points = null;
            return Tweener.Create(target, duration, () =>
            {
                start = target.anchoredPosition;
                points = ShakePoints(Math.Max(1, (int)(vibrato * duration)), strength);
                return 0f;
            }, eased =>
            {
                float at = Mathf.Clamp01(eased) * (points.Length - 1);
                int i = Math.Min((int)at, points.Length - 2);
                target.anchoredPosition = start + points[i] + (points[i + 1] - points[i]) * (at - i);
            }).SetEase(Ease.Linear);
        }

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        public static int DOPlay(this Component target) => DOTween.Play(target);

        // Random offsets of decreasing size, from rest back to rest.
        private static Vector2[] ShakePoints(int count, float strength)
        {
            var points = new Vector2[count + 2];
            for (int i = 1; i <= count; i++)
            {
                float angle = UnityEngine.Random.Range(0f, 2f * Mathf.PI);
                float size = strength * (1f - (i - 1f) / count);
                points[i] = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * size;
            }
            return points;
        }

        // Euler angles to the target the shortest way on each axis (straight to it beyond 360° with
        // FastBeyond360), or by the amount when relative.
        private static Tweener Rotate(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, RotateMode mode)
        {
            Vector3 start = default;
            Vector3 end = default;
            Tweener tweener = null;
            tweener = Tweener.Create(target, duration, () =>
            {
                start = getter();
                end = tweener.isRelative || mode != RotateMode.FastBeyond360 ? start + endValue : endValue;
                if (!tweener.isRelative && mode != RotateMode.FastBeyond360)
                {
                    for (int axis = 0; axis < 3; axis++)
                    {
                        float turn = (endValue[axis] - start[axis]) % 360f;
                        end[axis] = start[axis] + (turn > 180f ? turn - 360f : turn < -180f ? turn + 360f : turn);
                    }
                }
                return Vector3.Distance(start, end);
            }, eased => setter(Vector3.LerpUnclamped(start, end, eased)));
            return tweener;
        }

        private static float Snap(float value, bool snapping) => snapping ? Mathf.Round(value) : value;

        /// <summary>Fades the volume to endValue.</summary>
        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            return Tweener.Float(target, () => target.volume, v => target.volume = v, endValue, duration);
        }

        /// <summary>Scrolls to the horizontal position endValue (0 left, 1 right).</summary>
        public static Tweener DOHorizontalNormalizedPos(this ScrollRect target, float endValue, float duration)
        {
            return Tweener.Float(target, () => target.horizontalNormalizedPosition, v => target.horizontalNormalizedPosition = v, endValue, duration);
        }

        private static Vector2 Snap(Vector2 value, bool snapping) => new Vector2(Snap(value.x, snapping), Snap(value.y, snapping));

        private static Vector3 Snap(Vector3 value, bool snapping) => new Vector3(Snap(value.x, snapping), Snap(value.y, snapping), Snap(value.z, snapping));
    }
}
