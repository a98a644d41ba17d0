/*
 * Translates pointer click, down and up callbacks into the parameterless OnClick, OnPressed and
 * OnReleased actions, discarding the PointerEventData.
 */
using ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.Assets.Scripts.UI.InputSystem.impl
{
	public class UnityClickEventlListener : UnityEngine.EventSystems.IEventSystemHandler, IPointerClickHandler,IPointerUpHandler,IPointerDownHandler, IClickEventListener, IPressEventListener
	{
		public GenericAction OnClick { get; set; }

		public void OnPointerClick(PointerEventData eventData)
		{
			OnClick.Fire();
		}
		
		public GenericAction OnPressed { get; set; }
		public GenericAction OnReleased { get; set; }
			
		/// <summary>
		/// Press and release fire on pointer down and up, whether or not a click follows.
		/// </summary>
		public void OnPointerDown(PointerEventData eventData)
		{
					OnPressed.Fire();
		}
		
		public void OnPointerUp(PointerEventData eventData)
		{
					OnReleased.Fire();
		}
		
	}
}
