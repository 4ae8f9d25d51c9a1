// Stand-in for Unity's Instantiate (copies a hierarchy through its serialized fields): not the real library.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloning
    {
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, bool placed, Vector3 position, Quaternion rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Component component = original as Component;
            GameObject go = component != null ? component.gameObject : original as GameObject;
            if (go == null)
            {
                Object asset = (Object)Serialization.New(original.GetType());
                CopyFields(original, asset, null);
                asset.name = original.name + "(Clone)";
                ScriptableObject scriptable = asset as ScriptableObject;
                if (scriptable != null)
                {
                    scriptable.Enable();
                }
                return asset;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = Build(go, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            root.name = go.name + "(Clone)";
            Transform t = root.transform;
            if (parent != null)
            {
                t.SetParentRaw(parent);
            }
            if (placed)
            {
                t.position = position;
                t.rotation = rotation;
            }
            else if (parent == null || worldPositionStays)
            {
                t.position = go.transform.position;
            }
            root.UpdateActive();
            return component != null ? map[component] : root;
        }

        private static GameObject Build(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.transform.GetType(), original.name);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.activeSelf = original.activeSelf;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    map[component] = copy.AddRaw(component.GetType());
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Build(child.gameObject, map).transform.SetParentRaw(copy.transform);
            }
            return copy;
        }

        private static void CopyFields(Object from, Object to, IDictionary<Object, Object> map)
        {
            foreach (FieldInfo field in Serialization.Fields(from.GetType()))
            {
                field.SetValue(to, Serialization.Copy(field.GetValue(from), field.FieldType, map, 0));
            }
        }
    }
}
