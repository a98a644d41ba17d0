/*
 * Sends a HeroReceivedDamageEvent to EventReceiver.OnHeroDealtDamageTypeWithAttackType along with
 * two values stored on the node, a DamageTypes and an AttackTypes, and returns the result of that
 * call.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnHeroDealtDamageTypeWithAttackType")]
	public class RecvEvent_EventReceiver_OnHeroDealtDamageTypeWithAttackType : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent> {


        /// <summary>
        /// Sent as the second argument; it defaults to the DamageTypes value 0 until assigned.
        /// </summary>
        [ReactVar(false)]public global::ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers.DamageTypes damageType; 

        /// <summary>
        /// Sent as the third argument; it defaults to the AttackTypes value 0 until assigned.
        /// </summary>
        [ReactVar(false)]public global::ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers.AttackTypes attackType; 

		public RecvEvent_EventReceiver_OnHeroDealtDamageTypeWithAttackType() {
		}

		public override string ReflectedMethodName => "OnHeroDealtDamageTypeWithAttackType";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// The argument order is event, damageType, attackType; swapping the fields here would
			// pass each value to the wrong parameter only if their types matched, which they do
			// not.
			return ReflectedObject.OnHeroDealtDamageTypeWithAttackType((global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent)ev,damageType,attackType);
		}
		public override string ToString() {
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events.HeroReceivedDamageEvent).Name + " > EventReceiver.OnHeroDealtDamageTypeWithAttackType";
		}
	}
}
