/*
 * Extends IEventSystemHandler so Unity's ExecuteEvents can deliver element drag updates along with
 * their DragEventData.
 */
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    public interface IElementDragHandler : IEventSystemHandler
    {
        void OnElementDrag(DragEventData dragEventData);
    }
}
