/*
 * Passes a StartNextWaveEvent to EventReceiver.OnStartNextWave, and the NodeResult from that call
 * becomes this node's result with nothing added.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnStartNextWave")]
	public class RecvEvent_EventReceiver_OnStartNextWave : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.StartNextWaveEvent> {

		public RecvEvent_EventReceiver_OnStartNextWave() {
		}

		public override string ReflectedMethodName => "OnStartNextWave";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// The cast must succeed for the call to happen; a different event type throws
			// InvalidCastException.
			return ReflectedObject.OnStartNextWave((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.StartNextWaveEvent)ev);
		}
		public override string ToString() {
			// Label: "RecvEvent: StartNextWaveEvent > EventReceiver.OnStartNextWave".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.StartNextWaveEvent).Name + " > EventReceiver.OnStartNextWave";
		}
	}
}
