// Stand-in for the Unity engine: BaseEventData, event data tied to an EventSystem. selectedObject is the
// event system's selection (kept on the event data itself when it has no event system).
namespace UnityEngine.EventSystems
{
    public class BaseEventData : AbstractEventData
    {
        private readonly EventSystem m_EventSystem;
        private GameObject m_SelectedObject;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }

        public GameObject selectedObject
        {
            get { return m_EventSystem != null ? m_EventSystem.currentSelectedGameObject : m_SelectedObject; }
            set
            {
                if (m_EventSystem != null)
                {
                    m_EventSystem.SetSelectedGameObject(value, this);
                }
                else
                {
                    m_SelectedObject = value;
                }
            }
        }
    }
}
