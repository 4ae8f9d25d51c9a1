// Stand-in for Spine's AnimationState: not the real library.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        /// <summary>
        /// Only these four callbacks exist here; Spine's AnimationState also raises Interrupt and
        /// Dispose.
        /// </summary>
        public event TrackEntryDelegate Start;
        public event TrackEntryDelegate End;
        public event TrackEntryDelegate Complete;
        public event TrackEntryEventDelegate Event;

        private enum Kind { Start, End, Complete, Event }

        private struct Pending
        {
            public Kind kind;
            public TrackEntry entry;
            public Spine.Event e;
        }

        private readonly SkeletonData data;
        private readonly List<TrackEntry> tracks = new List<TrackEntry>();
        private readonly List<Pending> queue = new List<Pending>();
        private bool draining;

        internal AnimationState(SkeletonData data)
        {
            this.data = data;
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            // A negative index gives null here; Spine's GetCurrent checks only the upper bound, so
            // a negative index throws.
            if (trackIndex < 0 || trackIndex >= tracks.Count) return null;
            return tracks[trackIndex];
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation animation = FindAnimation(animationName);
            TrackEntry current = ExpandToIndex(trackIndex);
            if (current != null) current.next = null;
            TrackEntry entry = new TrackEntry(trackIndex, animation, loop);
            // The new entry replaces the current one at once with no crossfade, so End fires
            // immediately; Spine mixes from the previous entry over the mix duration.
            SetCurrent(trackIndex, entry);
            Drain();
            return entry;
        }

        // delay > 0: seconds after the start of the previous entry; delay <= 0: at the end of the
        // previous entry (or of its current loop when it loops), plus delay.
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            Animation animation = FindAnimation(animationName);
            TrackEntry last = ExpandToIndex(trackIndex);
            TrackEntry entry = new TrackEntry(trackIndex, animation, loop);
            if (last == null)
            {
                SetCurrent(trackIndex, entry);
                entry.delay = delay;
                Drain();
                return entry;
            }
            while (last.next != null) last = last.next;
            last.next = entry;
            if (delay <= 0)
            {
                float duration = last.Animation.Duration;
                if (duration != 0)
                {
                    if (last.Loop) delay += duration * (1 + (int)(last.TrackTime / duration));
                    else delay += Math.Max(duration, last.TrackTime);
                }
                else
                {
                    delay = last.TrackTime;
                }
            }
            entry.delay = delay;
            return entry;
        }

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks[i];
                if (current == null) continue;
                current.next = null;
                tracks[i] = null;
                Enqueue(Kind.End, current, null);
            }
            tracks.Clear();
            Drain();
        }

        /// <summary>
        /// Timeline events and completions are queued and fired from Update here; in Spine they are
        /// queued while Apply poses a skeleton.
        /// </summary>
        public void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry entry = tracks[i];
                if (entry == null) continue;
                float d = delta * entry.TimeScale;
                if (entry.delay > 0)
                {
                    entry.delay -= d;
                    if (entry.delay > 0) continue;
                    d = -entry.delay;
                    entry.delay = 0;
                }
                while (true)
                {
                    TrackEntry next = entry.next;
                    if (next != null && entry.TrackTime + d >= next.delay)
                    {
                        float switchTime = Math.Max(next.delay, entry.TrackTime);
                        float leftSeconds = entry.TimeScale == 0 ? 0 : (entry.TrackTime + d - switchTime) / entry.TimeScale;
                        Advance(entry, switchTime);
                        entry.next = null;
                        next.delay = 0;
                        SetCurrent(i, next);
                        entry = next;
                        d = leftSeconds * entry.TimeScale;
                        continue;
                    }
                    Advance(entry, entry.TrackTime + d);
                    break;
                }
            }
            Drain();
        }

        private Animation FindAnimation(string animationName)
        {
            if (animationName == null) throw new ArgumentNullException("animationName");
            Animation animation = data.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName);
            return animation;
        }

        private TrackEntry ExpandToIndex(int trackIndex)
        {
            if (trackIndex < 0) throw new ArgumentOutOfRangeException("trackIndex");
            while (tracks.Count <= trackIndex) tracks.Add(null);
            return tracks[trackIndex];
        }

        private void SetCurrent(int trackIndex, TrackEntry entry)
        {
            TrackEntry from = tracks[trackIndex];
            tracks[trackIndex] = entry;
            if (from != null) Enqueue(Kind.End, from, null);
            Enqueue(Kind.Start, entry, null);
        }

        // Moves the entry's track time forward and queues the events and completions passed on the way.
        private void Advance(TrackEntry entry, float newTime)
        {
            bool fresh = !entry.applied;
            entry.applied = true;
            float last = entry.TrackTime;
            entry.TrackTime = newTime;
            float duration = entry.Animation.Duration;
            if (duration <= 0)
            {
                if (fresh) QueueEvents(entry, -1, 0);
                if (entry.Loop || entry.loopsDone == 0)
                {
                    entry.loopsDone++;
                    Enqueue(Kind.Complete, entry, null);
                }
                return;
            }
            if (!entry.Loop)
            {
                if (entry.loopsDone > 0) return;
                QueueEvents(entry, fresh ? -1 : last, Math.Min(newTime, duration));
                if (newTime >= duration)
                {
                    entry.loopsDone = 1;
                    Enqueue(Kind.Complete, entry, null);
                }
                return;
            }
            float from = fresh ? -1 : last - entry.loopsDone * duration;
            while (true)
            {
                float loopStart = entry.loopsDone * duration;
                if (newTime < loopStart + duration)
                {
                    QueueEvents(entry, from, newTime - loopStart);
                    return;
                }
                QueueEvents(entry, from, duration);
                entry.loopsDone++;
                Enqueue(Kind.Complete, entry, null);
                from = -1;
            }
        }

        private void QueueEvents(TrackEntry entry, float from, float to)
        {
            foreach (Spine.Event e in entry.Animation.events)
            {
                if (e.Time > from && e.Time <= to) Enqueue(Kind.Event, entry, e);
            }
        }

        private void Enqueue(Kind kind, TrackEntry entry, Spine.Event e)
        {
            queue.Add(new Pending { kind = kind, entry = entry, e = e });
        }

        // Callbacks may change the state; what they cause is queued and fired by the drain already running.
        private void Drain()
        {
            if (draining) return;
            draining = true;
            try
            {
                for (int i = 0; i < queue.Count; i++)
                {
                    Pending p = queue[i];
                    switch (p.kind)
                    {
                        case Kind.Start:
                            if (Start != null) Start(p.entry);
                            break;
                        case Kind.End:
                            if (End != null) End(p.entry);
                            break;
                        case Kind.Complete:
                            if (Complete != null) Complete(p.entry);
                            break;
                        case Kind.Event:
                            if (Event != null) Event(p.entry, p.e);
                            break;
                    }
                }
            }
            finally
            {
                queue.Clear();
                draining = false;
            }
        }
    }
}
