// Stand-in for Unity's Object: not the real library.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int nextId;
        private static readonly List<KeyValuePair<Object, double>> pendingDestroys = new List<KeyValuePair<Object, double>>();

        private string objectName = "";
        internal int instanceId = ++nextId;
        internal bool destroyed;

        public string name
        {
            get
            {
                Component component = this as Component;
                return component != null ? component.gameObject.objectName : objectName;
            }
            set
            {
                Component component = this as Component;
                if (component != null)
                {
                    component.gameObject.objectName = value;
                }
                else
                {
                    objectName = value;
                }
            }
        }

        public int GetInstanceID()
        {
            return instanceId;
        }

        public override string ToString()
        {
            return destroyed ? "null" : name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o is null && other != null)
            {
                return false;
            }
            return this == o;
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = x is null || x.destroyed;
            bool yNull = y is null || y.destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !(exists is null) && !exists.destroyed;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloning.Clone(original, null, false, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloning.Clone(original, parent, false, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Cloning.Clone(original, parent, worldPositionStays, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloning.Clone(original, null, true, true, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Cloning.Clone(original, parent, true, true, position, rotation);
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null)
            {
                pendingDestroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Component component = target as Component;
            GameObject go = component != null ? component.gameObject : target as GameObject;
            if (go == null)
            {
                return;
            }
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.keepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            List<GameObject> objects = EngineLoop.objects;
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject go = objects[i];
                if (go.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                if (go is T)
                {
                    found.Add(go as T);
                    continue;
                }
                foreach (Component component in go.components)
                {
                    Behaviour behaviour = component as Behaviour;
                    if (component is T && (behaviour == null || behaviour.enabled))
                    {
                        found.Add(component as T);
                    }
                }
            }
            return found.ToArray();
        }

        internal static void DestroyDue()
        {
            for (int i = 0; i < pendingDestroys.Count; i++)
            {
                KeyValuePair<Object, double> entry = pendingDestroys[i];
                if (entry.Key != null && entry.Value <= Time.now + Time.Epsilon)
                {
                    pendingDestroys[i] = new KeyValuePair<Object, double>(null, 0);
                    DestroyNow(entry.Key);
                }
            }
            pendingDestroys.RemoveAll(entry => entry.Key == null);
        }

        internal static void ClearPending()
        {
            pendingDestroys.Clear();
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (go != null)
            {
                go.DestroyTree();
            }
            else if (component is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + component.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
            }
            else if (component != null)
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null)
                {
                    behaviour.Deactivate();
                    if (behaviour.awoken)
                    {
                        Messages.Call(behaviour, behaviour.messages.OnDestroy);
                    }
                }
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
            else
            {
                ScriptableObject asset = obj as ScriptableObject;
                if (asset != null)
                {
                    Messages.Table table = Messages.For(asset.GetType());
                    Messages.Call(asset, table.OnDisable);
                    Messages.Call(asset, table.OnDestroy);
                }
                obj.destroyed = true;
            }
        }
    }
}
