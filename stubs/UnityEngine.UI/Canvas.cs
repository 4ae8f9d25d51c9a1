// Stand-in for Unity's Canvas (namespace UnityEngine): not the real library.
namespace UnityEngine
{
    /// <summary>
    /// The camera and sorting values are only stored and never order or draw anything, unlike
    /// Unity's Canvas.
    /// </summary>
    public sealed class Canvas : Behaviour
    {
        [SerializeField]
        private Camera m_WorldCamera;

        [SerializeField]
        private bool m_OverrideSorting;

        [SerializeField]
        private string m_SortingLayerName = "Default";

        [SerializeField]
        private int m_SortingOrder;

        public Camera worldCamera
        {
            get { return m_WorldCamera; }
            set { m_WorldCamera = value; }
        }

        public bool overrideSorting
        {
            get { return m_OverrideSorting; }
            set { m_OverrideSorting = value; }
        }

        public string sortingLayerName
        {
            get { return m_SortingLayerName; }
            set { m_SortingLayerName = value; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }
    }
}
