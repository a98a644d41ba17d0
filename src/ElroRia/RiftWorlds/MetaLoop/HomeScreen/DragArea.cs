/*
 * Passes begin, drag and end pointer events on to C# events, giving each the pointer's screen
 * position. Each handler raises its event only when it has subscribers. The event data is cast to
 * PointerEventData to read that position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.HomeScreen
{
	public class DragArea : MonoBehaviour
	{
		public void OnBeginDrag(BaseEventData eventData)
		{
			if (BeginDragEvent != null)
			{
				var pointerEventData = eventData as PointerEventData;
				BeginDragEvent(pointerEventData.position);
			}
		}

		public void OnDrag(BaseEventData eventData)
		{
			if (DragEvent != null)
			{
				var pointerEventData = eventData as PointerEventData;
				// The value sent is the pointer's current position, not a delta, even though the
				// delegate's parameter is named as a delta.
				DragEvent(pointerEventData.position);
			}
		}

		public void OnEndDrag(BaseEventData eventData)
		{
			if (EndDragEvent != null)
			{
				var pointerEventData = eventData as PointerEventData;
				EndDragEvent(pointerEventData.position);
			}
		}

		public delegate void DragEventHandler(Vector2 dragDeltaPosition);
		public delegate void BeginDragEventHandler(Vector2 startDragPosition);
		public delegate void EndDragEventHandler(Vector2 endDragPosition);

		public event DragEventHandler DragEvent;
		public event BeginDragEventHandler BeginDragEvent;
		public event EndDragEventHandler EndDragEvent;
	}
}
