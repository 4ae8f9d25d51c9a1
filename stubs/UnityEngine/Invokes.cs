// Stand-in for Unity's delayed calls (MonoBehaviour.Invoke): not the real library.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Invokes
    {
        private sealed class Entry
        {
            internal MonoBehaviour owner;
            internal string name;
            internal double due;
            internal float rate;
            internal bool done;
        }

        private static readonly List<Entry> entries = new List<Entry>();

        internal static void Add(MonoBehaviour owner, string name, float delay, float rate)
        {
            entries.Add(new Entry { owner = owner, name = name, due = Time.now + delay, rate = rate });
        }

        internal static void Cancel(MonoBehaviour owner, string name)
        {
            foreach (Entry entry in entries)
            {
                if (ReferenceEquals(entry.owner, owner) && (name == null || entry.name == name))
                {
                    entry.done = true;
                }
            }
        }

        internal static void RunDue()
        {
            int count = entries.Count;
            for (int i = 0; i < count; i++)
            {
                Entry entry = entries[i];
                if (entry.done || entry.owner.destroyed)
                {
                    entry.done = true;
                    continue;
                }
                if (Time.now + Time.Epsilon < entry.due)
                {
                    continue;
                }
                if (entry.rate > 0f)
                {
                    entry.due += entry.rate;
                }
                else
                {
                    entry.done = true;
                }
                MethodInfo method = Messages.Parameterless(entry.owner.GetType(), entry.name);
                if (method == null)
                {
                    Debug.LogError("Trying to Invoke method: " + entry.owner.GetType().Name + "." + entry.name + " couldn't be called.");
                    entry.done = true;
                }
                Messages.Call(entry.owner, method);
            }
            entries.RemoveAll(entry => entry.done);
        }

        internal static void Clear()
        {
            entries.Clear();
        }
    }
}
