/*
 * Passes a HeroReceivedDamageEvent to EventReceiver.OnHeroAttacked and returns its NodeResult;
 * several other nodes accept this same event type and differ only in the receiver method they
 * call.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnHeroAttacked")]
	public class RecvEvent_EventReceiver_OnHeroAttacked : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent> {

		public RecvEvent_EventReceiver_OnHeroAttacked() {
		}

		public override string ReflectedMethodName => "OnHeroAttacked";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// The receiver method alone decides the outcome; this node only casts and delegates.
			return ReflectedObject.OnHeroAttacked((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent)ev);
		}
		public override string ToString() {
			// Produces "RecvEvent: HeroReceivedDamageEvent > EventReceiver.OnHeroAttacked".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent).Name + " > EventReceiver.OnHeroAttacked";
		}
	}
}
