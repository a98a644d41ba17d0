using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    /// <summary>
    /// Event functions for ExecuteEvents.Execute/ExecuteHierarchy, as ExecuteEvents has for the
    /// engine's own handlers: each calls its handler with the DragEventData sent.
    /// </summary>
    public static class DragElementEvents
    {
        public static readonly ExecuteEvents.EventFunction<IElementDragBeginHandler> ElementDragBeginHandler = ExecuteElementDragBegin;

        public static readonly ExecuteEvents.EventFunction<IElementDragEndHandler> ElementDragEndHandler = ExecuteElementDragEnd;

        private static void ExecuteElementDragBegin(IElementDragBeginHandler handler, BaseEventData eventData)
        {
            handler.OnElementDragBegin(ExecuteEvents.ValidateEventData<DragEventData>(eventData));
        }

        private static void ExecuteElementDragEnd(IElementDragEndHandler handler, BaseEventData eventData)
        {
            handler.OnElementDragEnd(ExecuteEvents.ValidateEventData<DragEventData>(eventData));
        }
    }
}
