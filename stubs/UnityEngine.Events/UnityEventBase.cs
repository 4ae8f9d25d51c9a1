// Stand-in for Unity's UnityEventBase: not the real library.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized]
        private List<Delegate> calls;

        public void RemoveAllListeners()
        {
            calls?.Clear();
        }

        internal void AddCall(Delegate call)
        {
            if (calls == null)
            {
                calls = new List<Delegate>();
            }
            calls.Add(call);
        }

        internal void RemoveCall(Delegate call)
        {
            calls?.RemoveAll(c => c.Equals(call));
        }

        internal Delegate[] Calls()
        {
            return calls == null ? Array.Empty<Delegate>() : calls.ToArray();
        }
    }
}
