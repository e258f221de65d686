// Stand-in for DOTween's Sequence (DG.Tweening): a timeline of tweens, intervals and callbacks,
// played as one tween; the tweens in it are driven by it, not by the Engine loop.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            public float at;
            public Tween tween;
            public TweenCallback callback;
            public bool fired;
        }

        private readonly List<Item> items = new List<Item>();

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        public Sequence Append(Tween tween) => Insert(duration, tween);

        public Sequence Insert(float atPosition, Tween tween)
        {
            // Nothing is checked before nesting here, whereas DOTween refuses, with a logged
            // error, a tween that is no longer active or is already nested in a sequence.
            DOTween.Remove(tween);
            tween.nested = true;
            items.Add(new Item { at = atPosition, tween = tween });
            duration = Math.Max(duration, atPosition + (tween.Infinite ? tween.delay + tween.duration : tween.FullDuration));
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            items.Add(new Item { at = duration, callback = callback });
            return this;
        }

        internal override void Apply(float loopTime)
        {
            foreach (Item item in items.ToArray())
            {
                if (!active)
                {
                    return;
                }
                if (item.callback != null)
                {
                    if (!item.fired && loopTime >= item.at)
                    {
                        item.fired = true;
                        Call(item.callback);
                    }
                }
                else if (loopTime >= item.at || item.tween.started)
                {
                    item.tween.Goto(loopTime - item.at);
                }
            }
        }

        internal override void RewindValues()
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                items[i].fired = false;
                items[i].tween?.Rewind();
            }
        }
    }
}
