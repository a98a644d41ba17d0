// Stand-in for the Unity engine: Canvas, the root of a UI tree (nothing is rendered; the host's screen lists
// what is under a Canvas). It keeps its scale factor and sorting settings.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        [SerializeField] private float m_ScaleFactor = 1f;
        [SerializeField] private bool m_OverrideSorting;
        [SerializeField] private int m_SortingOrder;

        public float scaleFactor
        {
            get { return m_ScaleFactor; }
            set { m_ScaleFactor = value; }
        }

        public bool overrideSorting
        {
            get { return m_OverrideSorting; }
            set { m_OverrideSorting = value; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }
    }
}
