/*
 * Routes a HeroReceivedDamageEvent to EventReceiver.OnHeroReceivedRangedDamage, with no check of
 * its own, so every event of that type reaches the receiver and the receiver's NodeResult comes
 * back as is.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnHeroReceivedRangedDamage")]
	public class RecvEvent_EventReceiver_OnHeroReceivedRangedDamage : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent> {

		public RecvEvent_EventReceiver_OnHeroReceivedRangedDamage() {
		}

		public override string ReflectedMethodName => "OnHeroReceivedRangedDamage";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// A wrong event type fails here at the cast with InvalidCastException.
			return ReflectedObject.OnHeroReceivedRangedDamage((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent)ev);
		}
		public override string ToString() {
			// Label ends in "EventReceiver.OnHeroReceivedRangedDamage".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent).Name + " > EventReceiver.OnHeroReceivedRangedDamage";
		}
	}
}
