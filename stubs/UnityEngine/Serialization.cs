// Stand-in for Unity's serialization rule (which fields are serialized, and the copy Instantiate makes): not the real library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Serialization
    {
        private const int MaxDepth = 10;
        private static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();

        internal static IEnumerable<FieldInfo> Fields(Type t)
        {
            FieldInfo[] found;
            if (!fields.TryGetValue(t, out found))
            {
                List<Type> chain = new List<Type>();
                for (Type level = t; level != null && level != typeof(object) && level != typeof(Object); level = level.BaseType)
                {
                    chain.Insert(0, level);
                }
                List<FieldInfo> list = new List<FieldInfo>();
                foreach (Type level in chain)
                {
                    foreach (FieldInfo field in level.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsInitOnly && (field.Attributes & FieldAttributes.NotSerialized) == 0 && (field.IsPublic || field.IsDefined(typeof(SerializeField), true)) && IsSerializableType(field.FieldType))
                        {
                            list.Add(field);
                        }
                    }
                }
                found = list.ToArray();
                fields[t] = found;
            }
            return found;
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && IsSerializableElement(t.GetElementType());
            }
            if (IsList(t))
            {
                return IsSerializableElement(t.GetGenericArguments()[0]);
            }
            return IsSerializableElement(t);
        }

        internal static object Copy(object value, Type type, IDictionary<Object, Object> map, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                Object reference = value as Object;
                Object clone;
                return !(reference is null) && map != null && map.TryGetValue(reference, out clone) ? clone : reference;
            }
            if (type == typeof(string))
            {
                return value ?? "";
            }
            if (type.IsPrimitive || type.IsEnum || (type.IsValueType && type.Namespace == "UnityEngine"))
            {
                return value;
            }
            if (type.IsArray)
            {
                Type element = type.GetElementType();
                Array source = value as Array;
                Array copy = Array.CreateInstance(element, source == null ? 0 : source.Length);
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Copy(source.GetValue(i), element, map, depth), i);
                }
                return copy;
            }
            if (IsList(type))
            {
                Type element = type.GetGenericArguments()[0];
                IList copy = (IList)Activator.CreateInstance(type);
                if (value != null)
                {
                    foreach (object item in (IList)value)
                    {
                        copy.Add(Copy(item, element, map, depth));
                    }
                }
                return copy;
            }
            if (depth >= MaxDepth)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            object result = New(type);
            if (value != null)
            {
                foreach (FieldInfo field in Fields(type))
                {
                    field.SetValue(result, Copy(field.GetValue(value), field.FieldType, map, depth + 1));
                }
            }
            return result;
        }

        internal static object New(Type type)
        {
            if (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return Activator.CreateInstance(type, true);
            }
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        private static bool IsSerializableElement(Type t)
        {
            if (t.IsPrimitive)
            {
                return t != typeof(IntPtr) && t != typeof(UIntPtr);
            }
            if (t == typeof(string) || t.IsEnum || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray || IsList(t) || t.IsAbstract || t.IsInterface || t.ContainsGenericParameters || typeof(Delegate).IsAssignableFrom(t))
            {
                return false;
            }
            if (t.IsValueType && t.Namespace == "UnityEngine")
            {
                return true;
            }
            if (t.Namespace != null && (t.Namespace == "System" || t.Namespace.StartsWith("System.")))
            {
                return false;
            }
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        private static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }
    }
}
