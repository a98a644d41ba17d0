/*
 * Turns raw pointer drag callbacks into a drag session with drop-target handling. A
 * UnityDragEventListener component forwards Unity's begin, drag and end callbacks.
 * DragEventDispatcher subscribes to them, records positions and the current drop target in one
 * DragState, and calls Accepts, Enter, Exit and Drop on the IDropTarget handler found under the
 * pointer's raycast. Listeners get that same mutable DragState through OnBeginDrag, OnDragUpdate,
 * OnDropTargetChanged and OnEndDrag, and DragNotifier is told when a session starts and ends.
 * Disabling the dispatcher mid-drag ends the session without a drop.
 */
using DG.Tweening;
using ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.api;
using ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.impl
{
	public class DragEventDispatcher<TEventDataType> : IDragEventDispatcher<TEventDataType> where TEventDataType : BaseEventData
	{
		readonly DragState<TEventDataType> state;
		bool enabled;
		private readonly IEventBuilder<TEventDataType> eventBuilder;
		
		public DragEventDispatcher(IDragEventListener eventListener, IEventBuilder<TEventDataType> eventBuilder)
		{
			enabled = true;
			this.eventBuilder = eventBuilder;
			state = new DragState<TEventDataType>();
			eventListener.OnBeginDragEvent += OnDragBegin;
			eventListener.OnDragEvent += OnDrag;
			eventListener.OnEndDragEvent += OnDragEnd;
		}

		public GenericAction<IDragState<TEventDataType>> OnBeginDrag { get; set; }
		public GenericAction<IDragState<TEventDataType>> OnDragUpdate { get; set; }
		public GenericAction<IDragState<TEventDataType>> OnDropTargetChanged { get; set; }
		public GenericAction<IDragState<TEventDataType>> OnEndDrag { get; set; }

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				// Only a real change counts. Turning it off during a drag ends the session through
				// InterruptDragging, while turning it on has no further effect.
				if (value != enabled)
				{
					enabled = value;
					if (!enabled)
					{
						InterruptDragging();
					}
				}
			}
		}

		public IDragState<TEventDataType> State
		{
			get { return state; }
		}

		void OnDragBegin(PointerEventData pointerEventData)
		{
			if (!enabled) return;
			state.IsDragging = true;
			state.StartPosition = pointerEventData.pressPosition;
			state.CurrentPosition = pointerEventData.position;
			// EventData is built before the drop target is resolved, because UpdateDropTarget asks
			// Accepts about it. IsDragging is already true here, so if a target is under the
			// pointer, OnDropTargetChanged fires before OnBeginDrag.
			state.EventData = eventBuilder.CreateEventData();
			var dropTarget = UnityEventHelper.GetEventHandler<IDropTarget<TEventDataType>>(pointerEventData.pointerCurrentRaycast.gameObject);
			UpdateDropTarget(dropTarget);
			OnBeginDrag.Fire(state);
			DragNotifier<TEventDataType>.StartDrag(this);
		}

		void OnDrag(PointerEventData pointerEventData)
		{
			if (!enabled) return;
			state.CurrentPosition = pointerEventData.position;
			var dropTarget = UnityEventHelper.GetEventHandler<IDropTarget<TEventDataType>>(pointerEventData.pointerCurrentRaycast.gameObject);
			UpdateDropTarget(dropTarget);
			OnDragUpdate.Fire(state);
		}

		void OnDragEnd(PointerEventData pointerEventData)
		{
			if (!enabled) return;
			var dropTarget = UnityEventHelper.GetEventHandler<IDropTarget<TEventDataType>>(pointerEventData.pointerCurrentRaycast.gameObject);
			// The drop happens first, and OnEndDrag then sees the state still dragging with its
			// target set. IsDragging is cleared before UpdateDropTarget(null), so the target gets
			// Exit but OnDropTargetChanged does not fire.
			if (dropTarget != null && dropTarget.Accepts(state.EventData))
			{
				dropTarget.Drop(state.EventData);
			}
			OnEndDrag.Fire(state);
			state.IsDragging = false;
			UpdateDropTarget(null);
			DragNotifier<TEventDataType>.EndDrag(this);
		}

		void UpdateDropTarget(IDropTarget<TEventDataType> dropTarget)
		{
			// Exit is sent only to a target that accepts the data, matching the rule for Enter
			// below, so a target that refuses the data gets neither call. Enter is also skipped
			// while the dispatcher is disabled.
			if (dropTarget == state.CurrentDropTarget) return;
			if (state.CurrentDropTarget != null && state.CurrentDropTarget.Accepts(state.EventData))
			{
				state.CurrentDropTarget.Exit(state.EventData);
			}
			if (enabled && dropTarget != null && dropTarget.Accepts(state.EventData))
			{
				dropTarget.Enter(state.EventData);
			}
			state.CurrentDropTarget = dropTarget;
			if (state.IsDragging)
			{
				OnDropTargetChanged.Fire(state);
			}
		}

		void InterruptDragging()
		{
			// Unlike OnDragEnd, this clears the target before OnEndDrag fires and makes no Drop,
			// so listeners see a null CurrentDropTarget.
			if (state.IsDragging)
			{
				state.IsDragging = false;
				UpdateDropTarget(null);
				OnEndDrag.Fire(state);
				DragNotifier<TEventDataType>.EndDrag(this);
			}
		}
	}

	public class DragState<TEventDataType> : IDragState<TEventDataType>
	{
		public bool IsDragging { get; set; }
		public Vector3 StartPosition { get; set; }
		public Vector3 CurrentPosition { get; set; }
		public IDropTarget<TEventDataType> CurrentDropTarget { get; set; }
		public TEventDataType EventData { get; set; }

		/// <summary>
		/// True only mid-drag, over a target that accepts the current EventData.
		/// </summary>
		public bool HasValidDropTarget
		{
			get { return IsDragging && CurrentDropTarget != null && CurrentDropTarget.Accepts(EventData); }
		}
	}

	/// <summary>
	/// A MonoBehaviour that Unity's EventSystem calls for drags on this object; each callback is
	/// passed unchanged to the matching action.
	/// </summary>
	public class UnityDragEventListener : MonoBehaviour, IEventSystemHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDragEventListener
	{
		public GenericAction<PointerEventData> OnBeginDragEvent { get; set; }
		public GenericAction<PointerEventData> OnDragEvent { get; set; }
		public GenericAction<PointerEventData> OnEndDragEvent { get; set; }

		public void OnBeginDrag(PointerEventData eventData)
		{
			OnBeginDragEvent.Fire(eventData);
		}

		public void OnDrag(PointerEventData eventData)
		{
			OnDragEvent.Fire(eventData);
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			OnEndDragEvent.Fire(eventData);
		}
	}
}
