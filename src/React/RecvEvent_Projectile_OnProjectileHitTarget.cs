/*
 * Casts a ProjectileHitEvent and calls OnProjectileHitTarget on a Projectile target, returning its
 * NodeResult; the EventReceiver node with the same method name is a separate type bound to a
 * different target.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Damaging/Projectile/RecvEvent/OnProjectileHitTarget")]
	public class RecvEvent_Projectile_OnProjectileHitTarget : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.Projectile,global::ElroRia.RiftWorlds.General.ReactAssets.Events.ProjectileHitEvent> {

		public RecvEvent_Projectile_OnProjectileHitTarget() {
		}

		public override string ReflectedMethodName => "OnProjectileHitTarget";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// A non-ProjectileHitEvent throws InvalidCastException on this cast.
			return ReflectedObject.OnProjectileHitTarget((global::ElroRia.RiftWorlds.General.ReactAssets.Events.ProjectileHitEvent)ev);
		}
		public override string ToString() {
			// Label: "RecvEvent: ProjectileHitEvent > Projectile.OnProjectileHitTarget".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.General.ReactAssets.Events.ProjectileHitEvent).Name + " > Projectile.OnProjectileHitTarget";
		}
	}
}
