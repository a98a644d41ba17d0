/*
 * Forwards animation events fired on this object as React AnimationEvents tagged with the owning
 * hero's id.
 */
using UnityEngine;

using React;

using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events;
using ElroRia.RiftWorlds.Assets.Tools.React.Scripts;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components
{
	public class AnimationEventHandler : MonoBehaviour
	{
		public void DispatchEvent(string eventName)
		{
			// Searches this object and its parents. If no provider is found, the event is dropped
			// without any log.
			IReactDataProvider reactDataProvider = GetComponentInParent<IReactDataProvider>();
			if (reactDataProvider != null)
			{
				ReactEvent.Send(new Events.AnimationEvent {OwnerId = reactDataProvider.Hero.InGameId, EventName = eventName});
			}
		}
	}
}
