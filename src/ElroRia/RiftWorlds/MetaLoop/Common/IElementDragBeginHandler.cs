/*
 * Extends IEventSystemHandler so Unity's ExecuteEvents can deliver an element drag begin event
 * along with its DragEventData.
 */
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    public interface IElementDragBeginHandler : IEventSystemHandler
    {
        void OnElementDragBegin(DragEventData dragEventData);
    }
}
