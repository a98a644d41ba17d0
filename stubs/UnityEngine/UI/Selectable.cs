// Stand-in for the Unity engine: Selectable, the base of the UI's controls (Button, Slider, InputField,
// Dropdown). A control is interactable when its own flag is set and no enabled CanvasGroup above it turns
// interaction off. It takes pointer down and up, as in the engine, so a press on a control goes to the
// control itself rather than to a handler further up; the pressed look it would show is not drawn.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] private bool m_Interactable = true;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }

        public virtual bool IsInteractable()
        {
            if (!m_Interactable)
            {
                return false;
            }
            List<CanvasGroup> groups = new List<CanvasGroup>();
            for (Transform t = transform; t != null; t = t.parent)
            {
                groups.Clear();
                t.GetComponents(groups);
                foreach (CanvasGroup group in groups)
                {
                    if (group.enabled && !group.interactable)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
        }
    }
}
