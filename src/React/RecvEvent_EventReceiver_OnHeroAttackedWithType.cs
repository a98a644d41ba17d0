/*
 * Like the plain OnHeroAttacked node, but it also passes a configured attackType to
 * EventReceiver.OnHeroAttackedWithType along with the cast HeroReceivedDamageEvent.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnHeroAttackedWithType")]
	public class RecvEvent_EventReceiver_OnHeroAttackedWithType : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent> {


        /// <summary>
        /// Read on every dispatch and handed through unchanged; until assigned it holds the
        /// AttackTypes default, the enum member with value 0.
        /// </summary>
        [ReactVar(false)]public global::ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers.AttackTypes attackType; 

		public RecvEvent_EventReceiver_OnHeroAttackedWithType() {
		}

		public override string ReflectedMethodName => "OnHeroAttackedWithType";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// The event and the stored attackType go to the receiver in that order, matching its
			// two parameters.
			return ReflectedObject.OnHeroAttackedWithType((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent)ev,attackType);
		}
		public override string ToString() {
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent).Name + " > EventReceiver.OnHeroAttackedWithType";
		}
	}
}
