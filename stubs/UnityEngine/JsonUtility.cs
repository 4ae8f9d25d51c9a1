// Stand-in for Unity's JsonUtility: not the real library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + type.Name + ".'");
            }
            object obj = Activator.CreateInstance(type, true);
            FromJsonOverwrite(json, obj);
            return obj;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using JsonDocument document = JsonDocument.Parse(json);
            ReadFields(document.RootElement, objectToOverwrite);
        }

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            MemoryStream stream = new MemoryStream();
            JsonWriterOptions options = new JsonWriterOptions { Indented = prettyPrint, IndentSize = 4, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, options))
            {
                WriteFields(writer, obj, obj.GetType());
            }
            return Encoding.UTF8.GetString(stream.ToArray());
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
            if (typeof(ScriptableObject).IsAssignableFrom(type) && element.ValueKind == JsonValueKind.Object)
            {
                ScriptableObject asset = ScriptableObject.CreateInstance(type);
                ReadFields(element, asset);
                return asset;
            }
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

        private static void WriteValue(Utf8JsonWriter writer, object value, Type type)
        {
            if (value == null)
            {
                if (type == typeof(string) || typeof(Object).IsAssignableFrom(type))
                {
                    writer.WriteStringValue("");
                }
                else if (ItemType(type) != null)
                {
                    writer.WriteStartArray();
                    writer.WriteEndArray();
                }
                else
                {
                    writer.WriteNullValue();
                }
            }
            else if (value is string text)
            {
                writer.WriteStringValue(text);
            }
            else if (value is bool flag)
            {
                writer.WriteBooleanValue(flag);
            }
            else if (value is float single)
            {
                writer.WriteNumberValue(single);
            }
            else if (value is double number)
            {
                writer.WriteNumberValue(number);
            }
            else if (type.IsEnum || type.IsPrimitive)
            {
                writer.WriteNumberValue(Convert.ToInt64(value));
            }
            else if (value is Object asset && typeof(Object).IsAssignableFrom(type))
            {
                writer.WriteStringValue(asset.name);
            }
            else if (ItemType(type) != null)
            {
                writer.WriteStartArray();
                foreach (object entry in (IEnumerable)value)
                {
                    WriteValue(writer, entry, ItemType(type));
                }
                writer.WriteEndArray();
            }
            else
            {
                WriteFields(writer, value, type);
            }
        }

        private static void WriteFields(Utf8JsonWriter writer, object obj, Type type)
        {
            writer.WriteStartObject();
            foreach (FieldInfo field in Serialization.Fields(type))
            {
                writer.WritePropertyName(field.Name);
                WriteValue(writer, field.GetValue(obj), field.FieldType);
            }
            writer.WriteEndObject();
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
