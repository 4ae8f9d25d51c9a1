// Stand-in for Unity's Coroutine: not the real library.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        private enum Wait
        {
            Frame,
            Seconds,
            FixedUpdate,
            EndOfFrame,
            Routine
        }

        private static readonly List<Coroutine> running = new List<Coroutine>();
        private static int phase;

        private readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private List<Coroutine> waiters;
        private Wait wait;
        private double resumeAt;
        private int frame;
        private int stamp;
        private bool done;

        private Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(owner, routine);
            running.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine, Coroutine coroutine)
        {
            foreach (Coroutine c in running)
            {
                if (!c.done && ReferenceEquals(c.owner, owner) && (routine == null || c.routine == routine) && (coroutine == null || c == coroutine))
                {
                    c.done = true;
                    c.stack.Clear();
                }
            }
        }

        internal static void ResumeFrame()
        {
            for (int i = 0; i < running.Count; i++)
            {
                Coroutine c = running[i];
                bool due = c.wait == Wait.Frame || (c.wait == Wait.Seconds && Time.now + Time.Epsilon >= c.resumeAt);
                if (!c.done && due && c.frame < Time.frameCount)
                {
                    c.Step();
                }
            }
        }

        internal static void ResumeFixedUpdate()
        {
            Resume(Wait.FixedUpdate);
        }

        internal static void ResumeEndOfFrame()
        {
            Resume(Wait.EndOfFrame);
        }

        internal static void Forget()
        {
            running.RemoveAll(c => c.done);
        }

        internal static void Clear()
        {
            running.Clear();
        }

        private static void Resume(Wait kind)
        {
            int now = ++phase;
            for (int i = 0; i < running.Count; i++)
            {
                Coroutine c = running[i];
                if (!c.done && c.wait == kind && c.stamp != now)
                {
                    c.Step();
                }
            }
        }

        private void Step()
        {
            while (!done)
            {
                if (owner.destroyed || !owner.gameObject.activeInHierarchy)
                {
                    done = true;
                    return;
                }
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish();
                    return;
                }
                if (done)
                {
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        Finish();
                        return;
                    }
                    continue;
                }
                object current = top.Current;
                frame = Time.frameCount;
                stamp = phase;
                WaitForSeconds seconds = current as WaitForSeconds;
                Coroutine other = current as Coroutine;
                IEnumerator nested = current as IEnumerator;
                if (seconds != null)
                {
                    wait = Wait.Seconds;
                    resumeAt = Time.now + seconds.seconds;
                }
                else if (current is WaitForFixedUpdate)
                {
                    wait = Wait.FixedUpdate;
                }
                else if (current is WaitForEndOfFrame)
                {
                    wait = Wait.EndOfFrame;
                }
                else if (other != null && !other.done)
                {
                    wait = Wait.Routine;
                    other.waiters = other.waiters ?? new List<Coroutine>();
                    other.waiters.Add(this);
                }
                else if (other != null)
                {
                    continue;
                }
                else if (nested != null)
                {
                    stack.Push(nested);
                    continue;
                }
                else
                {
                    wait = Wait.Frame;
                }
                return;
            }
        }

        private void Finish()
        {
            done = true;
            stack.Clear();
            if (waiters != null)
            {
                foreach (Coroutine waiter in waiters)
                {
                    if (!waiter.done && waiter.wait == Wait.Routine)
                    {
                        waiter.Step();
                    }
                }
            }
        }
    }
}
