// Stand-in for the Unity engine: EventSystem, the scene object that owns input. The host's input
// (UnityEngine.EngineInput) delivers touches only while an EventSystem is active and enabled, or when the
// scene has none at all; EventSystem.current is then an off-scene stand-in, so code that raycasts still runs.
// RaycastAll does not test geometry: it returns the object the host's pointer is on, then its ancestors
// whose Graphic takes raycasts (raycastTarget, and no CanvasGroup above turning raycasts off), topmost first.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_Enabled = new List<EventSystem>();
        private static EventSystem s_Fallback;

        // The object under the host's pointer while the host delivers a touch; null otherwise.
        internal static GameObject s_PointerTarget;

        private GameObject m_CurrentSelected;

        public static EventSystem current
        {
            get
            {
                if (s_Enabled.Count > 0)
                {
                    return s_Enabled[0];
                }
                return AnyInScene() ? null : Fallback();
            }
        }

        public GameObject currentSelectedGameObject
        {
            get { return m_CurrentSelected; }
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            m_CurrentSelected = selected;
        }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            GameObject hit = s_PointerTarget;
            if (hit == null || !hit.activeInHierarchy)
            {
                return;
            }
            raycastResults.Add(new RaycastResult { gameObject = hit });
            for (Transform t = hit.transform.parent; t != null; t = t.parent)
            {
                if (TakesRaycasts(t.GetComponent<Graphic>()))
                {
                    raycastResults.Add(new RaycastResult { gameObject = t.gameObject });
                }
            }
        }

        // Whether the graphic takes raycasts: a raycast target, active and enabled, with no CanvasGroup turning them off.
        internal static bool TakesRaycasts(Graphic graphic)
        {
            return graphic != null && graphic.raycastTarget && graphic.isActiveAndEnabled && !GroupIgnoresRaycasts(graphic.transform);
        }

        // True when an enabled CanvasGroup on the object or above it turns raycasts off (blocksRaycasts = false).
        private static bool GroupIgnoresRaycasts(Transform start)
        {
            List<CanvasGroup> groups = new List<CanvasGroup>();
            for (Transform t = start; t != null; t = t.parent)
            {
                groups.Clear();
                t.GetComponents(groups);
                foreach (CanvasGroup group in groups)
                {
                    if (group.enabled && !group.blocksRaycasts)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (!s_Enabled.Contains(this))
            {
                s_Enabled.Add(this);
            }
        }

        protected override void OnDisable()
        {
            s_Enabled.Remove(this);
            base.OnDisable();
        }

        // Every EventSystem in the scene, active or not.
        internal static List<EventSystem> AllInScene()
        {
            List<EventSystem> all = new List<EventSystem>();
            foreach (GameObject root in PlayerLoop.SceneRoots())
            {
                root.GetComponentsInChildren(true, all);
            }
            return all;
        }

        private static bool AnyInScene()
        {
            return AllInScene().Count > 0;
        }

        private static EventSystem Fallback()
        {
            if (s_Fallback == null)
            {
                GameObject go = new GameObject("EventSystem", false);
                s_Fallback = go.AddComponent<EventSystem>();
            }
            return s_Fallback;
        }
    }
}
