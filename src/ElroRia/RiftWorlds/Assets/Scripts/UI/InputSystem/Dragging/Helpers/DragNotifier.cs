using ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.Helpers
{
	/// <summary>
	/// Tells anyone interested that some element started or stopped dragging data of
	/// TEventDataType, without knowing the element. One pair of events per event data type.
	/// </summary>
	public static class DragNotifier<TEventDataType>
	{
		public static event GenericAction<IDragEventDispatcher<TEventDataType>> OnDragStarted;
		public static event GenericAction<IDragEventDispatcher<TEventDataType>> OnDragEnded;

		/// <summary>
		/// Called by a dispatcher once its drag has begun.
		/// </summary>
		public static void StartDrag(IDragEventDispatcher<TEventDataType> dispatcher)
		{
			OnDragStarted.Fire(dispatcher);
		}

		/// <summary>
		/// Called by a dispatcher once its drag has ended, dropped or interrupted.
		/// </summary>
		public static void EndDrag(IDragEventDispatcher<TEventDataType> dispatcher)
		{
			OnDragEnded.Fire(dispatcher);
		}
	}
}
