/*
 * Casts a TransitToNextWaveEvent and calls EventReceiver.OnTransitToNextWave on ReflectedObject,
 * returning that call's NodeResult as this node's outcome.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnTransitToNextWave")]
	public class RecvEvent_EventReceiver_OnTransitToNextWave : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.TransitToNextWaveEvent> {

		public RecvEvent_EventReceiver_OnTransitToNextWave() {
		}

		public override string ReflectedMethodName => "OnTransitToNextWave";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// Throws InvalidCastException if ev is not a TransitToNextWaveEvent.
			return ReflectedObject.OnTransitToNextWave((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.TransitToNextWaveEvent)ev);
		}
		public override string ToString() {
			// Label: "RecvEvent: TransitToNextWaveEvent > EventReceiver.OnTransitToNextWave".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.TransitToNextWaveEvent).Name + " > EventReceiver.OnTransitToNextWave";
		}
	}
}
