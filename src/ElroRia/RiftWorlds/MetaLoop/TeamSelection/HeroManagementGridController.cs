/*
 * Hero grid that turns horizontal cell drags into hero drag-and-drop when EnableDragAndDrop is
 * set, while every other drag still scrolls the grid through the base class. A drag start is sent
 * up the hierarchy as an element-drag-begin event, and pointer motion is handed to the parent
 * DragHandler. On release, the end event goes to whatever object is under the pointer. A grid that
 * receives the end event reports the dragged hero id and the hero it landed on through DropItem;
 * Responder supplies the data on reload.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.DropPhase;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.BattleSetup;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using UnityEngine;
using UnityEngine.EventSystems;
using EnhancedUI.EnhancedScroller;

namespace ElroRia.RiftWorlds.MetaLoop.TeamSelection
{
	public class HeroManagementGridController : HeroGridController, IElementDragBeginHandler, IElementDragEndHandler
	{
		public IHeroGridResponder Responder;

		private DragHandler canvasDragHandler;

		public bool EnableDragAndDrop = false;

		/// <summary>
		/// Set only by a drag started from this grid, so move and end events from drags started
		/// elsewhere are ignored.
		/// </summary>
		private bool inDragging;

		public GenericAction<HeroManagementGridController, long, long> DropItem;

		public GenericAction<HeroManagementGridController, long> StartDragItem;

		protected override void Start()
		{
			base.Start();
			canvasDragHandler = GetComponentInParent<DragHandler>();
            inDragging = false;
		}

		private bool IsElementDragged(DragEventData dragEventData)
		{
			return dragEventData.Orientation == DragOrientation.Horizontal;
		}

		protected override void OnDragElementBeginDrag(DragEventData dragEventData)
		{
			if (!IsElementDragged(dragEventData) || EnableDragAndDrop == false)
			{
				base.OnDragElementBeginDrag(dragEventData);
				return;
			}

			Audio.Managers.UIAudioManager.Instance.PlaySound(Audio.UISounds.Drag);
			inDragging = true;
			ExecuteEvents.ExecuteHierarchy(gameObject, dragEventData, DragElementEvents.ElementDragBeginHandler);
			canvasDragHandler.BeginDrag(dragEventData.PointerEventData);
		}

		public void OnElementDragBegin(DragEventData dragEventData)
		{
			var draggedObject = dragEventData.selectedObject;
			var dragElement = draggedObject.GetComponent<PlayerHeroButton>();
			
			Audio.Managers.UIAudioManager.Instance.PlaySound(Audio.UISounds.Drag);
			
			if(StartDragItem != null)
			{
				StartDragItem(this, dragElement.Id);
			}
		}
		
		protected override void OnDragElementDrag(DragEventData dragEventData)
		{
			if (!IsElementDragged(dragEventData) || EnableDragAndDrop == false)
			{
				base.OnDragElementDrag(dragEventData);
				return;
			}

			//don't allow drag and drop from anywhere else
			if (!inDragging) return;
            

			canvasDragHandler.UpdateDrag(dragEventData.PointerEventData);
		}

		protected override void OnDragElementEndDrag(DragEventData dragEventData)
		{
			if (!IsElementDragged(dragEventData) || EnableDragAndDrop == false)
			{
				base.OnDragElementEndDrag(dragEventData);
				return;
			}
			if (!inDragging) return;

			Audio.Managers.UIAudioManager.Instance.PlaySound(Audio.UISounds.Drop);
			
            
			canvasDragHandler.EndDrag(dragEventData.PointerEventData);
			// The end event is sent to the hierarchy under the pointer, so the receiving grid may
			// differ from the one where the drag started.
			var receiver = dragEventData.PointerEventData.pointerEnter;
			ExecuteEvents.ExecuteHierarchy(receiver, dragEventData, DragElementEvents.ElementDragEndHandler);

			inDragging = false;
		}

		public void OnElementDragEnd(DragEventData dragEventData)
		{
			var draggedObject = dragEventData.selectedObject;
			var dragElement = draggedObject.GetComponent<PlayerHeroButton>();

			var dropOnElement = dragEventData.PointerEventData.pointerEnter.GetComponentInParent<PlayerHeroButton>();
			// -1 when the drop landed on no hero button, which is the value HeroTeamResponder
			// treats as an empty target.
			long dropElementId = dropOnElement != null ? dropOnElement.Id : -1;

			if(DropItem != null)
			{
				DropItem(this, dragElement.Id, dropElementId);	
			}
		}

		public void ReloadFromResponder()
		{
			var newData = Responder.GetHeroData();
			// false keeps the current slot count instead of resizing it to the new data.
			UpdateData(newData, Responder.GetLeaderHero(), false);
		}
	}
}
