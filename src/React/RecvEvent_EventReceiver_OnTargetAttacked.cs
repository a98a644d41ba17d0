/*
 * Sends a HeroReceivedDamageEvent to EventReceiver.OnTargetAttacked, yet another handler for the
 * same event type that is also used by the OnHeroAttacked and OnHeroReceivedDamage nodes.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnTargetAttacked")]
	public class RecvEvent_EventReceiver_OnTargetAttacked : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent> {

		public RecvEvent_EventReceiver_OnTargetAttacked() {
		}

		public override string ReflectedMethodName => "OnTargetAttacked";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// No state or checks here, so the receiver method decides the result.
			return ReflectedObject.OnTargetAttacked((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent)ev);
		}
		public override string ToString() {
			// Label: "RecvEvent: HeroReceivedDamageEvent > EventReceiver.OnTargetAttacked".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent).Name + " > EventReceiver.OnTargetAttacked";
		}
	}
}
