/*
 * Casts the event to HeroReceivedDamageEvent and calls OnHeroDealtDamage on the EventReceiver, so
 * this node and OnHeroReceivedDamage see the same event type but reach different handlers.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnHeroDealtDamage")]
	public class RecvEvent_EventReceiver_OnHeroDealtDamage : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent> {

		public RecvEvent_EventReceiver_OnHeroDealtDamage() {
		}

		public override string ReflectedMethodName => "OnHeroDealtDamage";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// A non-matching event type makes the cast throw InvalidCastException.
			return ReflectedObject.OnHeroDealtDamage((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent)ev);
		}
		public override string ToString() {
			// Label: "RecvEvent: HeroReceivedDamageEvent > EventReceiver.OnHeroDealtDamageType"
			// would be the sibling; this one ends in OnHeroDealtDamage.
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent).Name + " > EventReceiver.OnHeroDealtDamage";
		}
	}
}
