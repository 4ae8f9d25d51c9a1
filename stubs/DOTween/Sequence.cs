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
            public TweenCallback callback;
        }

        private readonly List<Item> items = new List<Item>();
        private float lastInsertTime;
        private float lastPos = -1f;

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        internal void Insert(float at, Tween t)
        {
            TweenManager.Remove(t);
            t.sequenceParent = this;
            t.autoKill = false;
            t.delay = 0;
            if (t.loops < 0) t.loops = 1;
            items.Add(new Item { start = at, tween = t });
            lastInsertTime = at;
            if (at + t.FullDuration > duration) duration = at + t.FullDuration;
        }

        internal void InsertCallback(float at, TweenCallback callback)
        {
            items.Add(new Item { start = at, callback = callback });
            lastInsertTime = at;
            if (at > duration) duration = at;
        }

        internal void AddInterval(float interval)
        {
            lastInsertTime = duration;
            duration += interval;
        }

        internal float LastInsertTime
        {
            get { return lastInsertTime; }
        }

        internal override bool TargetGone()
        {
            if (base.TargetGone()) return true;
            foreach (Item item in items)
            {
                if (item.tween != null && item.tween.TargetGone()) return true;
            }
            return false;
        }

        internal override void Startup()
        {
        }

        internal override void OnLoopRestart()
        {
            lastPos = -1f;
        }

        // Renders every nested tween at the sequence time and fires the callbacks the playhead passed.
        internal override void Apply(float p)
        {
            float pos = p * duration;
            float from = lastPos;
            lastPos = pos;
            foreach (Item item in items)
            {
                if (!active) return;
                if (item.tween != null)
                {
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
                else
                {
                    bool forward = from < item.start && item.start <= pos;
                    bool backward = pos <= item.start && item.start < from;
                    if (forward || backward) Fire(item.callback);
                }
            }
        }
    }
}
