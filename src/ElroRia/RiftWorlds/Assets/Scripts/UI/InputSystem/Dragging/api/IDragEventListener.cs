using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.Dragging.api
{
	/// <summary>
	/// Source of raw pointer drag callbacks (begin, move, end) that a drag dispatcher subscribes to.
	/// </summary>
	public interface IDragEventListener
	{
		GenericAction<PointerEventData> OnBeginDragEvent { get; set; }
		GenericAction<PointerEventData> OnDragEvent { get; set; }
		GenericAction<PointerEventData> OnEndDragEvent { get; set; }
	}
}
