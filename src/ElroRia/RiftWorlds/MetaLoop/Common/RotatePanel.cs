/*
 * Forwards pointer drag events to OnDragAction; begin-drag and drop events are accepted but
 * ignored.
 */
namespace ElroRia.RiftWorlds.MetaLoop.Common {
    using RiftWorldsClient.Helpers;
    using UnityEngine;
    using UnityEngine.EventSystems;

    public class RotatePanel : MonoBehaviour, IEventSystemHandler, IBeginDragHandler, IDragHandler, IDropHandler {

        /// <summary>
        /// Receives the PointerEventData of each drag event, fired through
        /// GenericEventHandlerHelper.
        /// </summary>
        public GenericAction<PointerEventData> OnDragAction;

        public void OnBeginDrag(PointerEventData eventData) {
            
        }

        public void OnDrag(PointerEventData eventData) {
            GenericEventHandlerHelper.Fire(OnDragAction, eventData);
        }

        public void OnDrop(PointerEventData eventData) {

        }
    }
}
