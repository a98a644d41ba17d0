/*
 * Forwards a HeroReceivedAttackEvent to ReduceDamage.ReduceDamageByPercent together with an
 * AttackTypes value set on the node, and returns the NodeResult that method produces.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Passive/ReduceDamage/RecvEvent/ReduceDamageByPercent")]
	public class RecvEvent_ReduceDamage_ReduceDamageByPercent : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.ReduceDamage,global::ElroRia.RiftWorlds.General.ReactAssets.Events.HeroReceivedAttackEvent> {


        /// <summary>
        /// Forwarded on each dispatch as the second argument and never read by the node itself; it
        /// stays at the AttackTypes value 0 until assigned.
        /// </summary>
        [ReactVar(false)]public global::ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers.AttackTypes type; 

		public RecvEvent_ReduceDamage_ReduceDamageByPercent() {
		}

		public override string ReflectedMethodName => "ReduceDamageByPercent";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// Any narrowing of which attacks are reduced by type happens in the receiver, since
			// the node makes no comparison.
			return ReflectedObject.ReduceDamageByPercent((global::ElroRia.RiftWorlds.General.ReactAssets.Events.HeroReceivedAttackEvent)ev,type);
		}
		public override string ToString() {
			// Label: "RecvEvent: HeroReceivedAttackEvent > ReduceDamage.ReduceDamageByPercent".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.General.ReactAssets.Events.HeroReceivedAttackEvent).Name + " > ReduceDamage.ReduceDamageByPercent";
		}
	}
}
