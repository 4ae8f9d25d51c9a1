// Stand-in for Unity's Rigidbody2D: not the real library.
namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Kinematic = 1,
        Static = 2
    }

    public class Rigidbody2D : Component
    {
        [SerializeField] private RigidbodyType2D m_BodyType = RigidbodyType2D.Dynamic;
        [SerializeField] private float m_GravityScale = 1;

        /// <summary>
        /// Only stores what is set; no physics step changes it or applies gravityScale, unlike
        /// Unity.
        /// </summary>
        public Vector2 velocity { get; set; }

        public RigidbodyType2D bodyType
        {
            get => m_BodyType;
            set => m_BodyType = value;
        }

        public float gravityScale
        {
            get => m_GravityScale;
            set => m_GravityScale = value;
        }
    }
}
