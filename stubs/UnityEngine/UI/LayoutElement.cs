// Stand-in for the Unity engine: LayoutElement, the sizes an object asks of its layout group (-1 is unset).
// No layout pass runs here; it keeps the values.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour
    {
        [SerializeField] private float m_MinWidth = -1f;
        [SerializeField] private float m_PreferredWidth = -1f;
        [SerializeField] private float m_PreferredHeight = -1f;

        public virtual float minWidth
        {
            get { return m_MinWidth; }
            set { m_MinWidth = value; }
        }

        public virtual float preferredWidth
        {
            get { return m_PreferredWidth; }
            set { m_PreferredWidth = value; }
        }

        public virtual float preferredHeight
        {
            get { return m_PreferredHeight; }
            set { m_PreferredHeight = value; }
        }
    }
}
