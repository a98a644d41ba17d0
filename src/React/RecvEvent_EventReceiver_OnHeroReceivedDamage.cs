/*
 * Casts the incoming event to HeroReceivedDamageEvent and calls
 * EventReceiver.OnHeroReceivedDamage, returning that NodeResult; the melee and ranged variants
 * take the same event but call separate receiver methods.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnHeroReceivedDamage")]
	public class RecvEvent_EventReceiver_OnHeroReceivedDamage : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent> {

		public RecvEvent_EventReceiver_OnHeroReceivedDamage() {
		}

		public override string ReflectedMethodName => "OnHeroReceivedDamage";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// Any filtering by kind of damage would have to happen inside the receiver, since this
			// node applies none before the call.
			return ReflectedObject.OnHeroReceivedDamage((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent)ev);
		}
		public override string ToString() {
			// Label: "RecvEvent: HeroReceivedDamageEvent > EventReceiver.OnHeroReceivedDamage".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent).Name + " > EventReceiver.OnHeroReceivedDamage";
		}
	}
}
