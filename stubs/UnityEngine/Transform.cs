// Stand-in for Unity's Transform: not the real library.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        [SerializeField] private Vector3 m_LocalPosition;
        [SerializeField] private Quaternion m_Rotation = Quaternion.identity;
        [SerializeField] private Vector3 m_LocalScale = Vector3.one;
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition
        {
            get => m_LocalPosition;
            set => m_LocalPosition = value;
        }

        public Vector3 position
        {
            // Adds only the parent's world position, so parent rotation and scale have no effect
            // either way, unlike Unity.
            get => parentTransform is null ? m_LocalPosition : parentTransform.position + m_LocalPosition;
            set => m_LocalPosition = parentTransform is null ? value : value - parentTransform.position;
        }

        /// <summary>
        /// Stored as-is with no parent rotation combined in, so it serves as both local and world
        /// rotation, unlike Unity.
        /// </summary>
        public Quaternion rotation
        {
            get => m_Rotation;
            set => m_Rotation = value;
        }

        public Vector3 eulerAngles
        {
            get => m_Rotation.eulerAngles;
            set => m_Rotation = Quaternion.Euler(value);
        }

        public Vector3 up => m_Rotation * Vector3.up;

        public Vector3 localScale
        {
            get => m_LocalScale;
            set => m_LocalScale = value;
        }

        public Transform parent => parentTransform;

        public int childCount => children.Count;

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            SetParentRaw(parent);
            if (worldPositionStays)
            {
                position = world;
            }
            gameObject.UpdateActive();
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public int GetSiblingIndex()
        {
            // A root gives 0 here, and SetSiblingIndex does nothing for it, unlike Unity, where
            // roots are ordered among the scene's root objects.
            return parentTransform == null ? 0 : parentTransform.children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null)
            {
                return;
            }
            List<Transform> siblings = parentTransform.children;
            siblings.Remove(this);
            siblings.Insert(Math.Min(Math.Max(index, 0), siblings.Count), this);
        }

        public Transform Find(string n)
        {
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        internal void SetParentRaw(Transform parent)
        {
            if (ReferenceEquals(parent, parentTransform))
            {
                return;
            }
            Transform root = this;
            while (root.parentTransform != null)
            {
                root = root.parentTransform;
            }
            if (!(parentTransform is null))
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = parent;
            if (!(parent is null))
            {
                parent.children.Add(this);
            }
            else
            {
                gameObject.keepOnLoad = root.gameObject.keepOnLoad;
            }
        }

        internal void TakePlaceOf(Transform old)
        {
            m_LocalPosition = old.m_LocalPosition;
            m_Rotation = old.m_Rotation;
            m_LocalScale = old.m_LocalScale;
            parentTransform = old.parentTransform;
            if (parentTransform != null)
            {
                parentTransform.children[parentTransform.children.IndexOf(old)] = this;
            }
            children = old.children;
            foreach (Transform child in children)
            {
                child.parentTransform = this;
            }
        }
    }
}
