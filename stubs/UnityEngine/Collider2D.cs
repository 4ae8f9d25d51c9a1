// Stand-in for Unity's Collider2D: not the real library.
namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        [SerializeField] private Vector2 m_Offset;
        [SerializeField] private bool m_IsTrigger;

        public Vector2 offset
        {
            get => m_Offset;
            set => m_Offset = value;
        }

        public bool isTrigger
        {
            get => m_IsTrigger;
            set => m_IsTrigger = value;
        }

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        internal abstract Rect WorldBox();
    }
}
