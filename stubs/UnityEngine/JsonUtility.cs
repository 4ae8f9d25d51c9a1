// Stand-in for Unity's JsonUtility: not the real library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using JsonDocument document = JsonDocument.Parse(json);
            ReadFields(document.RootElement, objectToOverwrite);
        }

        private static void ReadFields(JsonElement element, object obj)
        {
            foreach (FieldInfo field in Serialization.Fields(obj.GetType()))
            {
                if (element.TryGetProperty(field.Name, out JsonElement value))
                {
                    field.SetValue(obj, ReadValue(value, field.FieldType, field.GetValue(obj)));
                }
            }
        }

        private static object ReadValue(JsonElement element, Type type, object existing)
        {
            if (element.ValueKind == JsonValueKind.Null)
            {
                return type.IsValueType ? existing : null;
            }
            if (type == typeof(string))
            {
                return element.GetString();
            }
            if (type == typeof(bool))
            {
                return element.GetBoolean();
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, element.GetInt64());
            }
            if (type == typeof(float) || type == typeof(double))
            {
                return Convert.ChangeType(element.GetDouble(), type);
            }
            if (type.IsPrimitive)
            {
                return Convert.ChangeType(element.GetInt64(), type);
            }
            // Builds a new ScriptableObject from a nested JSON object, which Unity's JsonUtility
            // does not do.
            if (typeof(ScriptableObject).IsAssignableFrom(type) && element.ValueKind == JsonValueKind.Object)
            {
                ScriptableObject asset = ScriptableObject.CreateInstance(type);
                ReadFields(element, asset);
                return asset;
            }
            // Treats the JSON string as a Resources path and loads it, whereas Unity's JsonUtility
            // writes object references as instance IDs rather than paths.
            if (typeof(Object).IsAssignableFrom(type))
            {
                string path = element.GetString();
                return string.IsNullOrEmpty(path) ? null : Resources.Load(path, type);
            }
            Type item = ItemType(type);
            if (item != null)
            {
                IList list = type.IsArray ? Array.CreateInstance(item, element.GetArrayLength()) : (IList)Activator.CreateInstance(type);
                int index = 0;
                foreach (JsonElement entry in element.EnumerateArray())
                {
                    object value = ReadValue(entry, item, null);
                    if (type.IsArray)
                    {
                        list[index++] = value;
                    }
                    else
                    {
                        list.Add(value);
                    }
                }
                return list;
            }
            object obj = existing ?? Activator.CreateInstance(type, true);
            ReadFields(element, obj);
            return obj;
        }

        private static Type ItemType(Type type)
        {
            if (type.IsArray)
            {
                return type.GetElementType();
            }
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
        }
    }
}
