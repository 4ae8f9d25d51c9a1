// Stand-in for DOTween's Tween and Tweener: not the real library.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal UnityEngine.Object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType;
        internal bool isIndependentUpdate;
        internal TweenCallback onComplete;
        internal Sequence sequenceParent;

        internal bool active = true;
        internal bool started;
        internal bool completed;
        internal float position;
        private int currentLoop;

        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
        }

        internal virtual bool TargetGone()
        {
            return !ReferenceEquals(target, null) && target == null;
        }

        internal abstract void Startup();

        // p is the eased fraction (0..1) of one loop.
        internal abstract void Apply(float p);

        // Called each frame by the manager for a top-level tween.
        internal void Update(float deltaTime)
        {
            if (TargetGone())
            {
                Remove();
                return;
            }
            GotoAndComplete(position + deltaTime);
        }

        // Moves the playhead (time over all loops), renders, and fires OnComplete when the end is reached.
        internal void GotoAndComplete(float to)
        {
            float full = FullDuration;
            if (to > full) to = full;
            position = to;
            Goto(to);
            if (!active) return;
            if (loops >= 0 && to >= full)
            {
                if (completed) return;
                completed = true;
                Fire(onComplete);
                if (sequenceParent == null) Remove();
            }
            else
            {
                completed = false;
            }
        }

        private void Goto(float to)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            if (duration <= 0)
            {
                Apply(1f);
                return;
            }
            int loop = (int)(to / duration);
            float t = to - loop * duration;
            if (loops >= 0 && loop >= loops)
            {
                loop = loops - 1;
                t = duration;
            }
            if (loop < currentLoop) currentLoop = loop;
            while (currentLoop < loop)
            {
                RenderLoop(currentLoop, duration);
                if (!active) return;
                currentLoop++;
            }
            RenderLoop(loop, Math.Max(0f, Math.Min(t, duration)));
        }

        private void RenderLoop(int loop, float t)
        {
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = duration - t;
            Apply(EaseCurve.Evaluate(easeType, t / duration));
        }

        internal void DoKill(bool complete)
        {
            if (!active || sequenceParent != null) return;
            if (complete && loops >= 0 && !completed)
            {
                position = FullDuration;
                Goto(position);
                completed = true;
                if (active) Fire(onComplete);
            }
            Remove();
        }

        internal void Remove()
        {
            active = false;
            TweenManager.Remove(this);
        }

        // DOTween's safe mode: an error in a callback is reported and the tween goes on.
        internal static void Fire(TweenCallback callback)
        {
            if (callback == null) return;
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogWarning("An error inside a tween callback was taken care of: " + e);
            }
        }
    }

    public class Tweener : Tween
    {
        private Action startup;
        private Action<float> apply;

        internal Tweener()
        {
        }

        internal static Tweener Create(UnityEngine.Object target, float duration, Action startup, Action<float> apply)
        {
            Tweener t = new Tweener();
            t.target = target;
            t.duration = duration;
            t.easeType = Ease.OutQuad;
            t.startup = startup;
            t.apply = apply;
            TweenManager.Add(t);
            return t;
        }

        internal override void Startup()
        {
            if (startup != null) startup();
        }

        internal override void Apply(float p)
        {
            apply(p);
        }
    }
}
