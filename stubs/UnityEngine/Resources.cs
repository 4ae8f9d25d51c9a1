// Stand-in for Unity's Resources: not the real library.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        public static void Register(string path, Object obj)
        {
            registered[path] = obj;
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static T GetBuiltinResource<T>(string path) where T : Object => Load<T>(path);

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (registered.TryGetValue(path, out Object obj) && systemTypeInstance.IsInstanceOfType(obj))
            {
                return obj;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(systemTypeInstance))
            {
                TextAsset data = Load<TextAsset>(path);
                if (data == null)
                {
                    return null;
                }
                ScriptableObject asset = ScriptableObject.CreateInstance(systemTypeInstance);
                asset.name = path;
                JsonUtility.FromJsonOverwrite(data.text, asset);
                registered[path] = asset;
                return asset;
            }
            if (systemTypeInstance == typeof(TextAsset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
                foreach (string candidate in new[] { file + ".json", file + ".txt", file })
                {
                    if (File.Exists(candidate))
                    {
                        return new TextAsset(File.ReadAllBytes(candidate)) { name = path };
                    }
                }
                return null;
            }
            // Sprites, textures, materials, audio clips and fonts come back as a new empty object
            // named after the path whether or not anything exists there, unlike Unity, whose Load
            // gives null for a missing asset.
            bool placeholder = systemTypeInstance == typeof(Sprite) || typeof(Texture).IsAssignableFrom(systemTypeInstance)
                || systemTypeInstance == typeof(Material) || systemTypeInstance == typeof(AudioClip) || systemTypeInstance == typeof(Font);
            if (placeholder)
            {
                Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
                asset.name = path;
                return asset;
            }
            return null;
        }
    }
}
