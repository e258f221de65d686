// Stand-in for DOTween's DOVirtual (DG.Tweening): tweens that change no object.
namespace DG.Tweening
{
    public static class DOVirtual
    {
        /// <summary>Calls callback after delay seconds, on unscaled time unless ignoreTimeScale is false.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Sequence sequence = DOTween.Sequence().AppendInterval(delay);
            sequence.onComplete = callback;
            sequence.independentUpdate = ignoreTimeScale;
            return sequence;
        }
    }
}
