// Stand-in for Unity's LayerMask: not the real library.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
            null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
            null, null, null, null, null, null, null, null };

        [SerializeField] private int m_Mask;

        public static implicit operator int(LayerMask mask) => mask.m_Mask;

        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        public static int NameToLayer(string layerName)
        {
            int layer = Array.IndexOf(names, layerName);
            // An unknown name claims the first free slot from layer 8 on, unlike Unity, which
            // returns -1 for names not defined in the project.
            if (layer < 0 && layerName != null)
            {
                layer = Array.IndexOf(names, null, 8);
                if (layer >= 0)
                {
                    names[layer] = layerName;
                }
            }
            return layer;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = NameToLayer(name);
                if (layer >= 0)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }
}
