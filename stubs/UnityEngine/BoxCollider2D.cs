// Stand-in for Unity's BoxCollider2D: not the real library.
using System;

namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        [SerializeField] private Vector2 m_Size = new Vector2(1, 1);

        public Vector2 size
        {
            get => m_Size;
            set => m_Size = value;
        }

        /// <summary>
        /// Ignores rotation and always yields an axis-aligned box, whereas Unity's box collider
        /// turns with its transform.
        /// </summary>
        internal override Rect WorldBox()
        {
            Vector2 scale = transform.localScale;
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                scale = new Vector2(scale.x * t.localScale.x, scale.y * t.localScale.y);
            }
            Vector3 position = transform.position;
            float width = size.x * Math.Abs(scale.x);
            float height = size.y * Math.Abs(scale.y);
            float centerX = position.x + offset.x * scale.x;
            float centerY = position.y + offset.y * scale.y;
            return new Rect(centerX - width / 2, centerY - height / 2, width, height);
        }
    }
}
