/*
 * Forwards the EventSystem pointer and drag callbacks of its GameObject to public action fields,
 * each called with the GameObject and the pointer's screen position, and adds long-tap detection.
 * A press records its time and position. Update raises LongTapStartAction once the press has
 * lasted more than LongTapLength, and the matching pointer up raises LongTapEndAction before
 * clearing the state. Unassigned actions are skipped.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.Common
{
    public class TouchEventDispatcher : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler,
        IPointerUpHandler, IPointerDownHandler, IPointerClickHandler
    {
        /// <summary>
        /// Seconds measured with Time.time, so this follows the time scale; with timeScale zero a
        /// long tap never starts.
        /// </summary>
        private const float LongTapLength = 0.5f;
        private float timePressDown;

        private bool isDown;
        private bool isLongTap;
        private Vector2 downPosition;

        public GenericAction<GameObject, Vector2> BeginDragAction;
        public GenericAction<GameObject, Vector2> EndDragAction;
        public GenericAction<GameObject, Vector2> DragAction;
        public GenericAction<GameObject, Vector2> DropAction;
        public GenericAction<GameObject, Vector2> PointerUpAction;
        public GenericAction<GameObject, Vector2> PointerDownAction;
        public GenericAction<GameObject, Vector2> ClickAction;
        public GenericAction<GameObject, Vector2> LongTapStartAction;
        public GenericAction<GameObject, Vector2> LongTapEndAction;

        /// <summary>
        /// Disabling while pressed sends a pointer up at the press position, so listeners get their
        /// up and long-tap end events and the pressed state is cleared for the next enable.
        /// </summary>
        private void OnDisable()
        {
            if (isDown)
            {
                OnPointerUp(new PointerEventData(EventSystem.current) {position = downPosition});
            }
        }
        public void OnBeginDrag(PointerEventData eventData)
        {
            if (BeginDragAction != null)
            {
                BeginDragAction(gameObject, eventData.position);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (EndDragAction != null)
            {
                EndDragAction(gameObject, eventData.position);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (DragAction != null)
            {
                DragAction(gameObject, eventData.position);
            }
        }

        public void OnDrop(PointerEventData eventData)
        {
            if (DropAction != null)
            {
                DropAction(gameObject, eventData.position);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (PointerUpAction != null)
            {
                PointerUpAction(gameObject, eventData.position);
            }

            if (isLongTap && LongTapEndAction != null)
            {
                LongTapEndAction(gameObject, eventData.position);
            }

            isDown = false;
            isLongTap = false;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            timePressDown = Time.time;
            isDown = true;
            isLongTap = false;
            downPosition = eventData.position;
            if (PointerDownAction != null)
            {
                PointerDownAction(gameObject, eventData.position);
            }
        }

        /// <summary>
        /// Forwarded unconditionally, even after a long tap has fired.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (ClickAction != null)
            {
                ClickAction(gameObject, eventData.position);
            }
        }

        private void Update()
        {
            // isLongTap makes the start fire once per press, and dragging does not cancel it.
            // Example: pressed at 10.0 s, it starts on the first frame with Time.time above 10.5.
            if (isDown && !isLongTap && timePressDown + LongTapLength < Time.time)
            {
                isLongTap = true;
                if (LongTapStartAction != null)
                {
                    LongTapStartAction(gameObject, downPosition);
                }
            }
        }
    }
}
