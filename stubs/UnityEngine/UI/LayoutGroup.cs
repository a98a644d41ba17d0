// Stand-in for the Unity engine: the layout groups, which in the engine arrange their children in a row or
// a column. No layout pass runs here; they keep their settings.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] private float m_Spacing;

        public float spacing
        {
            get { return m_Spacing; }
            set { m_Spacing = value; }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
