/*
 * A food hero slot in the upgrade screen that shows a star layer and lets its hero cell be dragged
 * away. Whenever a cell is built, its DragElement is tagged with the hero id and its drag events
 * are hooked up; they are unhooked before the cell is destroyed. Horizontal and vertical drags are
 * handed to the parent DragHandler. On release, the end event is raised up the hierarchy of the
 * object under the pointer, where an IElementDragEndHandler such as HeroUpgradeDropReceiver can
 * act on it.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class HeroUpgradeFoodSlot : HeroUpgradeSlot
    {

        /// <summary>
        /// One layer per star count: index n-1 holds the look for n stars.
        /// </summary>
        [SerializeField]
        private GameObject[] StarLayers;

        private DragHandler canvasDragHandler;

        private bool isDragging;
        protected override void Start()
        {
            base.Start();
			// Found once at Start; every drag handler below forwards pointer data to it.
			canvasDragHandler = GetComponentInParent<DragHandler>();
        }

        public void ShowStars(int numberOfStars)
        {
            // All layers are hidden first so that only one is shown. For example, 3 stars
            // activates StarLayers[2]. A count of 0, or one above the array length, leaves every
            // layer hidden.
            for (int i = 0; i < StarLayers.Length; i++)
            {
                StarLayers[i].SetActive(false);
            }

            if (numberOfStars > 0 && numberOfStars <= StarLayers.Length)
            {
                StarLayers[numberOfStars - 1].SetActive(true);
            }
        }

        protected override void UpdateView(long heroId)
        {
            base.UpdateView(heroId);
            // The id tagged on the drag element is the hero id this slot now shows.
            SubscribeEvents(currentHeroCell, heroId);
        }
        protected override void DestroyCell()
        {
            // Unhooks before the base destroys the cell, while currentHeroCell still refers to it.
            UnsubscribeEvents(currentHeroCell);
            base.DestroyCell();
        }

        private void SubscribeEvents(GameObject cellViewGameObject, long id)
        {
            var dragElement = cellViewGameObject.GetComponent<DragElement>();
            dragElement.Id = id;
			dragElement.BeginDrag += dragElement_BeginDrag;
			dragElement.Drag += dragElement_Drag;
			dragElement.EndDrag += dragElement_EndDrag;
        }

        private void UnsubscribeEvents(GameObject cellViewGameObject)
        {
            var dragElement = cellViewGameObject.GetComponent<DragElement>();
            if (dragElement != null)
            {
				dragElement.BeginDrag -= dragElement_BeginDrag;
				dragElement.Drag -= dragElement_Drag;
				dragElement.EndDrag -= dragElement_EndDrag;
            }
        }

		/// <summary>
		/// Only horizontal and vertical drags count; events with any other orientation are ignored.
		/// </summary>
		private bool IsElementDragged(DragEventData dragEventData)
		{
			return dragEventData.Orientation == DragOrientation.Horizontal || dragEventData.Orientation == DragOrientation.Vertical;
		}

		private void dragElement_BeginDrag(DragEventData dragEventData)
		{
			if (!IsElementDragged(dragEventData)) return;

			// The flag marks a drag that started here with a valid orientation, so that Drag and
			// EndDrag ignore any other drag.
			isDragging = true;
			canvasDragHandler.BeginDrag(dragEventData.PointerEventData);
		}

		private void dragElement_Drag(DragEventData dragEventData)
		{
			if (!IsElementDragged(dragEventData)) return;
			if (!isDragging) return;

			canvasDragHandler.UpdateDrag(dragEventData.PointerEventData);
		}

		private void dragElement_EndDrag(DragEventData dragEventData)
		{
			// An end with another orientation clears the flag without ending the canvas drag.
			if (!IsElementDragged(dragEventData))
			{
				isDragging = false;
				return;
			}

			if (!isDragging) return;
			isDragging = false;

			canvasDragHandler.EndDrag(dragEventData.PointerEventData);
			// pointerEnter is the object under the pointer at release; ExecuteHierarchy walks up
			// from it to the first object that handles the drag end.
			var hoveredOver = dragEventData.PointerEventData.pointerEnter;
			ExecuteEvents.ExecuteHierarchy(hoveredOver, dragEventData, DragElementEvents.ElementDragEndHandler);
		}
    }
}
