// Stand-in for Unity's GameObject: not the real library.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public sealed class GameObject : Object
    {
        private static readonly Dictionary<Type, Type[]> requirements = new Dictionary<Type, Type[]>();

        internal readonly List<Component> components = new List<Component>();
        private Transform transformComponent;
        private bool selfActive = true;
        internal bool activeFlag;
        internal bool keepOnLoad;
        private bool dying;

        public GameObject(string name) : this(typeof(Transform), name)
        {
            activeFlag = true;
        }

        public GameObject(string name, params Type[] components) : this(TransformType(components), name)
        {
            activeFlag = true;
            foreach (Type type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type))
                {
                    AddComponent(type);
                }
            }
        }

        internal GameObject(Type transformType, string name)
        {
            this.name = name;
            transformComponent = (Transform)Activator.CreateInstance(transformType, true);
            transformComponent.gameObject = this;
            components.Add(transformComponent);
            EngineLoop.objects.Add(this);
        }

        /// <summary>
        /// Any string is stored here, and CompareTag below only compares strings; Unity reports an
        /// error when a tag is not defined in the project's tag list, both when setting it and in
        /// CompareTag.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Any int is stored; Unity accepts only layers 0 to 31 and reports an error for other
        /// values.
        /// </summary>
        public int layer { get; set; }

        public Transform transform => transformComponent;

        public bool activeSelf
        {
            get => selfActive;
            internal set => selfActive = value;
        }

        public bool activeInHierarchy => activeFlag;

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            selfActive = value;
            UpdateActive();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + componentType);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                return ReplaceTransform(componentType);
            }
            foreach (Type required in Requirements(componentType))
            {
                if (GetComponent(required) == null)
                {
                    AddComponent(required);
                }
            }
            Component component = AddRaw(componentType);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && activeFlag)
            {
                behaviour.Activate();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeFlag)
            {
                return default(T);
            }
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>(includeInactive);
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal Component AddRaw(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                EngineLoop.behaviours.Add(behaviour);
            }
            return component;
        }

        // The whole subtree takes its new state first, then its scripts get their messages (so an Awake sees its active children).
        internal void UpdateActive()
        {
            List<GameObject> changed = new List<GameObject>();
            MarkActive(changed);
            foreach (GameObject go in changed)
            {
                bool now = go.activeFlag;
                foreach (Component component in go.components.ToArray())
                {
                    if (go.activeFlag != now)
                    {
                        break;
                    }
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour != null && !behaviour.destroyed)
                    {
                        if (now)
                        {
                            behaviour.Activate();
                        }
                        else
                        {
                            behaviour.Deactivate();
                        }
                    }
                }
            }
        }

        private void MarkActive(List<GameObject> changed)
        {
            Transform parent = transformComponent.parent;
            bool now = selfActive && !dying && (parent == null || parent.gameObject.activeFlag);
            if (now == activeFlag)
            {
                return;
            }
            activeFlag = now;
            changed.Add(this);
            foreach (Transform child in transformComponent.children)
            {
                child.gameObject.MarkActive(changed);
            }
        }

        internal void DestroyTree()
        {
            dying = true;
            UpdateActive();
            SendDestroy();
            Transform parent = transformComponent.parent;
            if (parent != null)
            {
                parent.children.Remove(transformComponent);
            }
        }

        private void SendDestroy()
        {
            foreach (Component component in components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && behaviour.awoken && !behaviour.destroyed)
                {
                    Messages.Call(behaviour, behaviour.messages.OnDestroy);
                }
            }
            foreach (Transform child in transformComponent.children.ToArray())
            {
                child.gameObject.SendDestroy();
            }
            foreach (Component component in components)
            {
                component.destroyed = true;
            }
            destroyed = true;
        }

        private Component ReplaceTransform(Type type)
        {
            Transform old = transformComponent;
            if (type.IsInstanceOfType(old))
            {
                return old;
            }
            Transform fresh = (Transform)Activator.CreateInstance(type, true);
            fresh.gameObject = this;
            fresh.instanceId = old.instanceId;
            fresh.TakePlaceOf(old);
            components[0] = fresh;
            transformComponent = fresh;
            old.destroyed = true;
            return fresh;
        }

        private static Type TransformType(Type[] components)
        {
            Type type = typeof(Transform);
            foreach (Type component in components)
            {
                if (typeof(Transform).IsAssignableFrom(component))
                {
                    type = component;
                }
            }
            return type;
        }

        private static Type[] Requirements(Type type)
        {
            Type[] found;
            if (!requirements.TryGetValue(type, out found))
            {
                List<Type> list = new List<Type>();
                foreach (object attribute in type.GetCustomAttributes(typeof(RequireComponent), true))
                {
                    foreach (FieldInfo field in attribute.GetType().GetFields())
                    {
                        Type required = field.FieldType == typeof(Type) ? (Type)field.GetValue(attribute) : null;
                        if (required != null)
                        {
                            list.Add(required);
                        }
                    }
                }
                found = list.ToArray();
                requirements[type] = found;
            }
            return found;
        }
    }
}
