/*
 * Lets items in a scroll list be dragged out of it. Each added DragElement reports its drag events
 * here. A drag along the list's scroll orientation is passed to the ScrollRect as a normal scroll,
 * while a drag in the other orientation stops scrolling and is raised through this component's own
 * BeginDrag, Drag and EndDrag events. Clicks are forwarded unchanged, and the threshold angle is
 * copied to each element when it is added and whenever the property changes.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    /// <summary>
    /// RequireComponent guarantees that the ScrollRect fetched in Awake exists.
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class ScrollerWithDragOut : MonoBehaviour
    {
        [SerializeField]
        public Transform ElementsContainer;
        [SerializeField]
        public DragOrientation ScrollOrientation;

        private ScrollRect scrollRect;
        [SerializeField]
        private float dragThresholdAngle = 45;

        public event Action<DragEventData> BeginDrag;
        public event Action<DragEventData> Drag;
        public event Action<DragEventData> EndDrag;
        public event Action<long> Click;

        /// <summary>
        /// Reads and writes only the axis that matches ScrollOrientation, and setting it zeroes the
        /// other axis; for any other orientation value both axes are set to 0.
        /// </summary>
        public float NormalizedPosition {
            get {
                return ScrollOrientation == DragOrientation.Horizontal ? scrollRect.normalizedPosition.x : scrollRect.normalizedPosition.y;
            }
            set {
                Vector2 normalizedPosition = Vector2.zero;

                if (ScrollOrientation == DragOrientation.Horizontal) {
                    normalizedPosition.x = value;
                    normalizedPosition.y = 0;
                }
                else if (ScrollOrientation == DragOrientation.Vertical) {
                    normalizedPosition.x = 0;
                    normalizedPosition.y = value;
                }
                scrollRect.normalizedPosition = normalizedPosition;
            }
        }

        public float DragThresholdAngle {
            get {
                return dragThresholdAngle;
            }
            set {
                dragThresholdAngle = value;
                // Reaches only active DragElements anywhere under this object, so inactive ones
                // keep their old angle.
                DragElement[] containedDragElements = gameObject.GetComponentsInChildren<DragElement>();
                for (int i = 0; i < containedDragElements.Length; i++)
                {
                    containedDragElements[i].DragThresholdAngle = value;
                }
            }
        }

        public void AddElement(DragElement newElement) {
            // Passing false keeps the element's local layout values when it moves into the
            // container.
            newElement.gameObject.transform.SetParent(ElementsContainer, false);
            newElement.DragThresholdAngle = dragThresholdAngle;
            newElement.BeginDrag += dragElement_BeginDrag;
            newElement.Drag += dragElement_Drag;
            newElement.EndDrag += dragElement_EndDrag;
            newElement.Click += dragElement_Click;
        }

        public void RemoveElement(DragElement oldElement) {
            oldElement.BeginDrag -= dragElement_BeginDrag;
            oldElement.Drag -= dragElement_Drag;
            oldElement.EndDrag -= dragElement_EndDrag;
            oldElement.Click -= dragElement_Click;
            // Detaches the element to the scene root without destroying it.
            oldElement.gameObject.transform.SetParent(null, false);
        }

        public void RemoveAllElements() {
            // Searches the whole hierarchy under this object, not just ElementsContainer, and
            // skips inactive elements.
            foreach (DragElement draggerElement in gameObject.GetComponentsInChildren<DragElement>()) {
                RemoveElement(draggerElement);
            }
        }

        /// <summary>
        /// True when the drag runs across the scroll orientation, meaning an element is being
        /// pulled out rather than the list being scrolled.
        /// </summary>
        protected bool IsElementDragged(DragEventData dragEventData) {
            return !(dragEventData.Orientation == ScrollOrientation);
        }

        protected void dragElement_BeginDrag(DragEventData dragEventData) {
            if (!IsElementDragged(dragEventData)) {
                scrollRect.OnBeginDrag(dragEventData.PointerEventData);
            }
            else {
                // Stops scroll inertia so the list does not keep moving while an element is
                // dragged out.
                scrollRect.StopMovement();
                BeginDrag(dragEventData);
            }
        }

        protected void dragElement_Drag(DragEventData dragEventData) {
            if (!IsElementDragged(dragEventData)) {
                scrollRect.OnDrag(dragEventData.PointerEventData);
            }
            else {
                Drag(dragEventData);
            }
        }

        protected void dragElement_EndDrag(DragEventData dragEventData) {
            if (!IsElementDragged(dragEventData)) {
                scrollRect.OnEndDrag(dragEventData.PointerEventData);
            }
            else {
                EndDrag(dragEventData);
            }
        }

        protected void dragElement_Click(long heroId) {
            Click(heroId);
        }

        void Awake() {
            scrollRect = GetComponent<ScrollRect>();

        }

        void Start() {

        }
    }
}
