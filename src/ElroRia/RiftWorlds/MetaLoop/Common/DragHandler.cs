using UnityEngine;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    /// <summary>
    /// Sits on a screen's overlay canvas and carries the look of a dragged element across the
    /// whole screen, so an element can be dragged out of the list or slot that clips it. The
    /// element's owner passes its drag on: BeginDrag, UpdateDrag for every move, EndDrag.
    /// </summary>
    public class DragHandler : MonoBehaviour
    {
        /// <summary>
        /// Copy of the dragged element shown under the pointer; null while nothing is dragged.
        /// </summary>
        private GameObject dragVisual;

        /// <summary>
        /// Copies the object the pointer drags (the element taking the drag events) onto this
        /// canvas, on top of everything else on it. A drag still in progress is ended first.
        /// </summary>
        public void BeginDrag(PointerEventData eventData)
        {
            EndDrag(eventData);

            GameObject draggedObject = eventData.pointerDrag != null ? eventData.pointerDrag : eventData.pointerPress;
            if (draggedObject == null) return;

            dragVisual = Instantiate(draggedObject, transform, false);
            // The copy only shows the element: it must not take the pointer from what lies under
            // it, which is where the drag ends up being dropped.
            CanvasGroup canvasGroup = dragVisual.GetComponent<CanvasGroup>();
            if (canvasGroup == null)
            {
                canvasGroup = dragVisual.AddComponent<CanvasGroup>();
            }
            canvasGroup.blocksRaycasts = false;
            canvasGroup.interactable = false;
            dragVisual.transform.SetAsLastSibling();
            MoveDragVisual(eventData);
        }

        public void UpdateDrag(PointerEventData eventData)
        {
            MoveDragVisual(eventData);
        }

        /// <summary>
        /// Removes the copy; the drop itself is left to the element's owner.
        /// </summary>
        public void EndDrag(PointerEventData eventData)
        {
            if (dragVisual != null)
            {
                Destroy(dragVisual);
                dragVisual = null;
            }
        }

        /// <summary>
        /// On an overlay canvas world and screen positions are the same, so the copy is centred
        /// on the pointer by placing it at the pointer's screen position.
        /// </summary>
        private void MoveDragVisual(PointerEventData eventData)
        {
            if (dragVisual == null) return;
            dragVisual.transform.position = eventData.position;
        }

        private void OnDisable()
        {
            if (dragVisual != null)
            {
                Destroy(dragVisual);
                dragVisual = null;
            }
        }
    }
}
