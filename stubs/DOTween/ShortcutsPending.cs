// Stand-in for DOTween's shortcuts (DG.Tweening) on the sound and UI types: tweens whose target is
// the AudioSource or ScrollRect they change.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutsPending
    {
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
    }
}
