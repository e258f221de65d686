// Stand-in for DOTween Pro's DOTweenAnimation component (DG.Tweening): one tween of its own
// transform that the scene sets up, created on Awake, kept when it completes so that it can be
// restarted, and played at once unless autoPlay is off.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public enum AnimationType
        {
            None,
            Move,
            LocalMove,
            Rotate,
            LocalRotate,
            Scale
        }

        public AnimationType animationType;
        public Vector3 endValueV3;
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType;
        public bool isRelative;
        public bool autoPlay = true;

        private Tween tween;

        private void Awake()
        {
            tween = CreateTween();
            if (tween != null)
            {
                tween.SetEase(easeType).SetLoops(loops, loopType).SetDelay(delay).SetRelative(isRelative).SetAutoKill(false);
                tween.playing = autoPlay;
            }
        }

        private Tween CreateTween()
        {
            switch (animationType)
            {
                case AnimationType.Move:
                    return transform.DOMove(endValueV3, duration);
                case AnimationType.LocalMove:
                    return transform.DOLocalMove(endValueV3, duration);
                case AnimationType.Rotate:
                    return transform.DORotate(endValueV3, duration);
                case AnimationType.LocalRotate:
                    return transform.DOLocalRotate(endValueV3, duration);
                case AnimationType.Scale:
                    return transform.DOScale(endValueV3, duration);
                default:
                    return null;
            }
        }

        public void DOPlay() => tween?.Play();

        /// <summary>Plays the tween again from its start, after the current delay.</summary>
        public void DORestart()
        {
            if (tween != null)
            {
                tween.delay = delay;
                tween.Restart();
            }
        }

        private void OnDestroy() => tween?.Kill();
    }
}
