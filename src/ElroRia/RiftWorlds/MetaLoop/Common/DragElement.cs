using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    /// <summary>
    /// Makes a list element draggable: raises BeginDrag, Drag and EndDrag with a DragEventData
    /// carrying its Id and the drag's orientation, and Click with its Id when tapped. The element
    /// takes the drag events itself, so a list it sits in only scrolls when a listener passes the
    /// drag on.
    /// </summary>
    public class DragElement : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
    {
        [SerializeField]
        private float dragThresholdAngle = 45;

        /// <summary>
        /// Data of the drag in progress, null between drags.
        /// </summary>
        private DragEventData currentDrag;

        public event Action<DragEventData> BeginDrag;
        public event Action<DragEventData> Drag;
        public event Action<DragEventData> EndDrag;
        public event Action<long> Click;

        public long Id { get; set; }

        /// <summary>
        /// In degrees from the horizontal: a drag starting at this angle or flatter is horizontal,
        /// a steeper one vertical.
        /// </summary>
        public float DragThresholdAngle
        {
            get { return dragThresholdAngle; }
            set { dragThresholdAngle = value; }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // The orientation is fixed here for the whole gesture, so listeners can keep sending
            // one drag to the same place from begin to end.
            currentDrag = new DragEventData(eventData, Id, GetOrientation(eventData), gameObject);
            if (BeginDrag != null)
            {
                BeginDrag(currentDrag);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (currentDrag == null) return;
            if (Drag != null)
            {
                Drag(currentDrag);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (currentDrag == null) return;
            DragEventData endedDrag = currentDrag;
            currentDrag = null;
            if (EndDrag != null)
            {
                EndDrag(endedDrag);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (Click != null)
            {
                Click(Id);
            }
        }

        /// <summary>
        /// Read from the way the pointer moved since it was pressed (or its last step if it has not
        /// left the press position); None when it did not move at all.
        /// </summary>
        private DragOrientation GetOrientation(PointerEventData eventData)
        {
            Vector2 direction = eventData.position - eventData.pressPosition;
            if (direction == Vector2.zero)
            {
                direction = eventData.delta;
            }
            if (direction == Vector2.zero)
            {
                return DragOrientation.None;
            }
            float angle = (float)Math.Atan2(Mathf.Abs(direction.y), Mathf.Abs(direction.x)) * Mathf.Rad2Deg;
            return angle <= dragThresholdAngle ? DragOrientation.Horizontal : DragOrientation.Vertical;
        }
    }
}
