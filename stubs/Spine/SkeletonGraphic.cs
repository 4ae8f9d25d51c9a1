// Stand-in for spine-unity's SkeletonGraphic: not the real library.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonGraphic : SkeletonRenderer
    {
        [SerializeField] private Color m_Color = Color.white;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }
}
