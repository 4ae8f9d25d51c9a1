// Stand-in for Unity's UnityEventBase: not the real library.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized]
        private List<Delegate> calls;

        [SerializeField]
        private List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        // Stand-in for a listener wired in the inspector (UnityEditor.Events.UnityEventTools.AddPersistentListener): kept with the event, so Instantiate copies it.
        public void AddPersistentListener(Object target, string methodName, string argument = null)
        {
            m_PersistentCalls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument });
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

        /// <summary>
        /// Every persistent call with a live target runs here; Unity also skips calls whose state
        /// is Off.
        /// </summary>
        internal void InvokePersistent(params object[] args)
        {
            foreach (PersistentCall call in m_PersistentCalls.ToArray())
            {
                if (call.target == null)
                {
                    continue;
                }
                foreach (MethodInfo method in call.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (method.Name != call.methodName || parameters.Length > 1)
                    {
                        continue;
                    }
                    object[] values = parameters.Length == 0 ? null
                        : call.argument != null ? new[] { parameters[0].ParameterType.IsEnum ? Enum.Parse(parameters[0].ParameterType, call.argument) : Convert.ChangeType(call.argument, parameters[0].ParameterType) }
                        : args;
                    if (values == null || values.Length == parameters.Length)
                    {
                        method.Invoke(call.target, values);
                        break;
                    }
                }
            }
        }

        internal Delegate[] Calls()
        {
            return calls == null ? Array.Empty<Delegate>() : calls.ToArray();
        }
    }

    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
        public string argument;
    }
}
