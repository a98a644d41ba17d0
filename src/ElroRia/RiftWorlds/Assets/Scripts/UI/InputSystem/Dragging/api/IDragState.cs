using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.api
{
	/// <summary>
	/// Read-only view of a drag in progress, handed to the dispatcher's listeners.
	/// </summary>
	public interface IDragState<TEventDataType>
	{
		bool IsDragging { get; }
		Vector3 StartPosition { get; }
		Vector3 CurrentPosition { get; }
		IDropTarget<TEventDataType> CurrentDropTarget { get; }
		TEventDataType EventData { get; }
		/// <summary>
		/// True only while dragging and over a target that accepts the current event data.
		/// </summary>
		bool HasValidDropTarget { get; }
	}
}
