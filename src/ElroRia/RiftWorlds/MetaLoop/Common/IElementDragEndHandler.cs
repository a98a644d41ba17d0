/*
 * Extends IEventSystemHandler so Unity's ExecuteEvents can deliver an element drag end event along
 * with its DragEventData.
 */
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    public interface IElementDragEndHandler : IEventSystemHandler
    {
        void OnElementDragEnd(DragEventData dragEventData);
    }
}
