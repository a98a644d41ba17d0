/*
 * Receives the event system's drag callbacks and decides once, at the start of a gesture, whether
 * it is a scroll or a drag. Begin, move and end then go to the matching set of three actions. The
 * DragEventDispatcher made in Awake is handed this object twice, and CreateEventData wraps the
 * sibling RuneButton's Rune for it.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.api;
using ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.api;
using ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.impl;
using ElroRia.RiftWorlds.MetaLoop.Runes.Events;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes
{
    /// <summary>
    /// Lets a rune of the player's grid be dragged onto a hero's rune slot. A drag that starts up or down,
    /// along the grid, scrolls the grid instead: its gestures go to the scroll listeners.
    /// </summary>
    [RequireComponent(typeof(RuneButton))]
    public class RuneButtonDragSource : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollEventListener, IDragEventListener, IEventBuilder<RuneEventData>
    {
        private DragEventDispatcher<RuneEventData> dragEventDispatcher;
        /// <summary>
        /// Set only in OnBeginDrag and read by the later callbacks, so a gesture never switches
        /// between scrolling and dragging midway.
        /// </summary>
        private bool isScrolling;

        public GenericAction<PointerEventData> OnBeginScroll { get; set; }

        public GenericAction<PointerEventData> OnScroll { get; set; }

        public GenericAction<PointerEventData> OnEndScroll { get; set; }

        public GenericAction<PointerEventData> OnBeginDragEvent { get; set; }

        public GenericAction<PointerEventData> OnDragEvent { get; set; }

        public GenericAction<PointerEventData> OnEndDragEvent { get; set; }

        private void Awake()
        {
            dragEventDispatcher = new DragEventDispatcher<RuneEventData>(this, this);
        }

        public RuneEventData CreateEventData()
        {
            // RequireComponent keeps a RuneButton on this object, and its Rune is read fresh for
            // every event.
            return new RuneEventData(GetComponent<RuneButton>().Rune, false);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // The first movement decides: a delta of (1, -5) scrolls and (5, 1) drags. Equal sizes
            // drag, because the test is strict.
            isScrolling = Mathf.Abs(eventData.delta.y) > Mathf.Abs(eventData.delta.x);
            (isScrolling ? OnBeginScroll : OnBeginDragEvent).Fire(eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            (isScrolling ? OnScroll : OnDragEvent).Fire(eventData);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            (isScrolling ? OnEndScroll : OnEndDragEvent).Fire(eventData);
        }
    }
}
