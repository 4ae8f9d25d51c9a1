// Stand-in for Unity's PlayerPrefs: not the real library.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values;

        /// <summary>
        /// Keeps prefs in a JSON file, while Unity uses the platform's own store, such as the
        /// registry or a plist.
        /// </summary>
        private static string FilePath => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.json";

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    Reload();
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void DeleteAll() => Values.Clear();
        /// <summary>
        /// Unity's PlayerPrefs cannot list its keys; this method and Reload exist only in this
        /// stub.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, object>> All() => Values;

        public static void Save()
        {
            if (values == null)
            {
                Reload();
            }
            string path = Path.GetFullPath(FilePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using FileStream stream = File.Create(path);
            using Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
            writer.WriteStartObject();
            WriteSection<int>(writer, "ints", (key, i) => writer.WriteNumber(key, i));
            WriteSection<float>(writer, "floats", (key, f) => writer.WriteNumber(key, f));
            WriteSection<string>(writer, "strings", (key, s) => writer.WriteString(key, s));
            writer.WriteEndObject();
        }

        public static void Reload()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(FilePath))
            {
                return;
            }
            using JsonDocument document = JsonDocument.Parse(File.ReadAllText(FilePath));
            foreach (JsonProperty section in document.RootElement.EnumerateObject())
            {
                foreach (JsonProperty entry in section.Value.EnumerateObject())
                {
                    values[entry.Name] = section.Name == "ints" ? entry.Value.GetInt32()
                        : section.Name == "floats" ? entry.Value.GetSingle()
                        : entry.Value.GetString();
                }
            }
        }

        private static void WriteSection<T>(Utf8JsonWriter writer, string section, Action<string, T> write)
        {
            writer.WriteStartObject(section);
            foreach (KeyValuePair<string, object> pair in Values)
            {
                if (pair.Value is T value)
                {
                    write(pair.Key, value);
                }
            }
            writer.WriteEndObject();
        }
    }
}
