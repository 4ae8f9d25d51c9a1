// Stand-in for Unity's script messages (found by name, as Unity does): not the real library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        internal sealed class Table
        {
            internal MethodInfo Awake;
            internal MethodInfo OnEnable;
            internal MethodInfo Start;
            internal MethodInfo Update;
            internal MethodInfo LateUpdate;
            internal MethodInfo FixedUpdate;
            internal MethodInfo OnDisable;
            internal MethodInfo OnDestroy;
        }

        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, Table> tables = new Dictionary<Type, Table>();
        private static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> named = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

        internal static Table For(Type type)
        {
            Table table;
            if (!tables.TryGetValue(type, out table))
            {
                table = new Table
                {
                    Awake = Parameterless(type, "Awake"),
                    OnEnable = Parameterless(type, "OnEnable"),
                    Start = Parameterless(type, "Start"),
                    Update = Parameterless(type, "Update"),
                    LateUpdate = Parameterless(type, "LateUpdate"),
                    FixedUpdate = Parameterless(type, "FixedUpdate"),
                    OnDisable = Parameterless(type, "OnDisable"),
                    OnDestroy = Parameterless(type, "OnDestroy")
                };
                tables[type] = table;
            }
            return table;
        }

        internal static MethodInfo Parameterless(Type type, string name)
        {
            foreach (MethodInfo method in Named(type, name))
            {
                if (method.GetParameters().Length == 0)
                {
                    return method;
                }
            }
            return null;
        }

        internal static void Call(Object target, MethodInfo method, object[] args = null)
        {
            if (method == null)
            {
                return;
            }
            try
            {
                IEnumerator routine = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
                MonoBehaviour behaviour = target as MonoBehaviour;
                // Any called method that returns an IEnumerator is started as a coroutine here,
                // Awake included; Unity documents that Awake cannot act as a coroutine.
                if (routine != null && behaviour != null)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static bool Send(GameObject go, string name, object value)
        {
            if (!go.activeInHierarchy)
            {
                return false;
            }
            bool received = false;
            foreach (Component component in go.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour == null || behaviour.destroyed)
                {
                    continue;
                }
                MethodInfo none = null;
                MethodInfo one = null;
                object argument = null;
                foreach (MethodInfo method in Named(behaviour.GetType(), name))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (parameters.Length == 0)
                    {
                        none = none ?? method;
                    }
                    else if (one == null && Convert(value, parameters[0].ParameterType, out argument))
                    {
                        one = method;
                    }
                }
                MethodInfo chosen = value == null ? none ?? one : one ?? none;
                if (chosen != null)
                {
                    received = true;
                    Call(behaviour, chosen, chosen == one ? new[] { argument } : null);
                }
            }
            return received;
        }

        private static MethodInfo[] Named(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            MethodInfo[] found;
            if (named.TryGetValue(key, out found))
            {
                return found;
            }
            found = new MethodInfo[0];
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
            {
                List<MethodInfo> level = new List<MethodInfo>();
                foreach (MethodInfo method in t.GetMethods(Declared))
                {
                    if (method.Name == name && !method.ContainsGenericParameters && method.GetParameters().Length <= 1)
                    {
                        level.Add(method);
                    }
                }
                if (level.Count > 0)
                {
                    found = level.ToArray();
                    break;
                }
            }
            named[key] = found;
            return found;
        }

        private static bool Convert(object value, Type type, out object result)
        {
            result = value;
            if (value == null)
            {
                return !type.IsValueType;
            }
            if (type.IsInstanceOfType(value))
            {
                return true;
            }
            if (value is IConvertible && (type.IsPrimitive || type.IsEnum))
            {
                try
                {
                    result = type.IsEnum ? Enum.ToObject(type, value) : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException || e is ArgumentException)
                {
                }
            }
            return false;
        }
    }
}
