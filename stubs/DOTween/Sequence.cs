// Stand-in for DOTween's Sequence: not the real library.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private class Item
        {
            public float start;
            public Tween tween;
        }

        private readonly List<Item> items = new List<Item>();

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        internal void Insert(float at, Tween t)
        {
            TweenManager.Remove(t);
            t.sequenceParent = this;
            if (t.loops < 0) t.loops = 1;
            items.Add(new Item { start = at, tween = t });
            if (at + t.FullDuration > duration) duration = at + t.FullDuration;
        }

        internal override bool TargetGone()
        {
            if (base.TargetGone()) return true;
            foreach (Item item in items)
            {
                if (item.tween.TargetGone()) return true;
            }
            return false;
        }

        internal override void Startup()
        {
        }

        // Renders every nested tween at the sequence time.
        internal override void Apply(float p)
        {
            float pos = p * duration;
            foreach (Item item in items)
            {
                if (!active) return;
                Tween t = item.tween;
                float local = p >= 1f ? t.FullDuration : pos - item.start;
                if (local < 0)
                {
                    if (t.started && t.position > 0) t.GotoAndComplete(0);
                }
                else if (!(t.completed && local >= t.FullDuration))
                {
                    t.GotoAndComplete(local);
                }
            }
        }
    }
}
