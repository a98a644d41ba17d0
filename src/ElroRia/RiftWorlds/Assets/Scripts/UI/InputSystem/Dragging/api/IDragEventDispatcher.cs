using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.api
{
	/// <summary>
	/// Turns the pointer drags of one element into drag state and drop-target calls, and reports
	/// begin, update, drop-target change and end of every drag.
	/// </summary>
	public interface IDragEventDispatcher<TEventDataType>
	{
		GenericAction<IDragState<TEventDataType>> OnBeginDrag { get; set; }
		GenericAction<IDragState<TEventDataType>> OnDragUpdate { get; set; }
		GenericAction<IDragState<TEventDataType>> OnDropTargetChanged { get; set; }
		GenericAction<IDragState<TEventDataType>> OnEndDrag { get; set; }

		/// <summary>
		/// Disabling ends a drag in progress without a drop.
		/// </summary>
		bool Enabled { get; set; }

		IDragState<TEventDataType> State { get; }
	}
}
