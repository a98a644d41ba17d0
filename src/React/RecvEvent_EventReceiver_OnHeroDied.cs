/*
 * Hands a HeroDiedEvent to EventReceiver.OnHeroDied on ReflectedObject and passes that method's
 * NodeResult straight back to the caller.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnHeroDied")]
	public class RecvEvent_EventReceiver_OnHeroDied : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroDiedEvent> {

		public RecvEvent_EventReceiver_OnHeroDied() {
		}

		public override string ReflectedMethodName => "OnHeroDied";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// The cast throws for any ReactEvent that is not a HeroDiedEvent.
			return ReflectedObject.OnHeroDied((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroDiedEvent)ev);
		}
		public override string ToString() {
			// Resulting label: "RecvEvent: HeroDiedEvent > EventReceiver.OnHeroDied".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroDiedEvent).Name + " > EventReceiver.OnHeroDied";
		}
	}
}
