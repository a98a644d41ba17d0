/*
 * Node on the hero's EventReceiver that, for a BattleEndedEvent, calls OnBattleEnded on
 * ReflectedObject and returns the NodeResult from that call as its own.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnBattleEnded")]
	public class RecvEvent_EventReceiver_OnBattleEnded : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.BattleEndedEvent> {

		public RecvEvent_EventReceiver_OnBattleEnded() {
		}

		public override string ReflectedMethodName => "OnBattleEnded";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// The cast assumes the dispatched event is a BattleEndedEvent; any other ReactEvent
			// subtype throws at this point.
			return ReflectedObject.OnBattleEnded((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.BattleEndedEvent)ev);
		}
		public override string ToString() {
			// Example label: "RecvEvent: BattleEndedEvent > EventReceiver.OnBattleEnded".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.BattleEndedEvent).Name + " > EventReceiver.OnBattleEnded";
		}
	}
}
