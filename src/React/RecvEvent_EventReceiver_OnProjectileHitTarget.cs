/*
 * Forwards a ProjectileHitEvent to OnProjectileHitTarget on the hero's EventReceiver; Projectile
 * has a node with the same method name and event type but a different target type.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Hero/Events/EventReceiver/RecvEvent/OnProjectileHitTarget")]
	public class RecvEvent_EventReceiver_OnProjectileHitTarget : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver,global::ElroRia.RiftWorlds.General.ReactAssets.Events.ProjectileHitEvent> {

		public RecvEvent_EventReceiver_OnProjectileHitTarget() {
		}

		public override string ReflectedMethodName => "OnProjectileHitTarget";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// Returns the receiver's NodeResult; any non-ProjectileHitEvent throws on the cast.
			return ReflectedObject.OnProjectileHitTarget((global::ElroRia.RiftWorlds.General.ReactAssets.Events.ProjectileHitEvent)ev);
		}
		public override string ToString() {
			// The "EventReceiver." prefix in the label separates this node from the Projectile
			// one.
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.General.ReactAssets.Events.ProjectileHitEvent).Name + " > EventReceiver.OnProjectileHitTarget";
		}
	}
}
