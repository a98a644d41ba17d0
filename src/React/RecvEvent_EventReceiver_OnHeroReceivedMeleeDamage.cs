/*
 * Routes a HeroReceivedDamageEvent to EventReceiver.OnHeroReceivedMeleeDamage; the node itself
 * does not inspect the event, so any separation of melee hits from other hits is left to that
 * method.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnHeroReceivedMeleeDamage")]
	public class RecvEvent_EventReceiver_OnHeroReceivedMeleeDamage : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent> {

		public RecvEvent_EventReceiver_OnHeroReceivedMeleeDamage() {
		}

		public override string ReflectedMethodName => "OnHeroReceivedMeleeDamage";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// Cast and call only; the NodeResult is passed back without change, and a mismatched
			// event type throws InvalidCastException.
			return ReflectedObject.OnHeroReceivedMeleeDamage((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent)ev);
		}
		public override string ToString() {
			// Label ends in "EventReceiver.OnHeroReceivedMeleeDamage".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent).Name + " > EventReceiver.OnHeroReceivedMeleeDamage";
		}
	}
}
