using UnityEngine;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    /// <summary>
    /// One element drag: the pointer that drives it, the dragged element's Id, the axis the gesture
    /// took at its start, and the dragged object as selectedObject.
    /// </summary>
    public class DragEventData : BaseEventData
    {
        /// <summary>
        /// Made without an event system, so selectedObject stays the dragged object on this data
        /// and the event system's own selection is left alone.
        /// </summary>
        public DragEventData(PointerEventData pointerEventData, long id, DragOrientation orientation, GameObject draggedObject)
            : base(null)
        {
            PointerEventData = pointerEventData;
            Id = id;
            Orientation = orientation;
            selectedObject = draggedObject;
        }

        /// <summary>
        /// The engine's pointer data of the drag; it follows the pointer as the drag goes on.
        /// </summary>
        public PointerEventData PointerEventData { get; private set; }

        public long Id { get; private set; }

        /// <summary>
        /// Decided when the drag begins and kept until it ends.
        /// </summary>
        public DragOrientation Orientation { get; private set; }
    }
}
