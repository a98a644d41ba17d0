/*
 * Routes an EnemyLeftEffectAreaEvent to EffectArea.OnEnemyLeftArea; the node holds no state of its
 * own and adds nothing to the result it returns.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Skill/EffectArea/RecvEvent/OnEnemyLeftArea")]
	public class RecvEvent_EffectArea_OnEnemyLeftArea : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.EffectArea,global::ElroRia.RiftWorlds.General.ReactAssets.Events.EnemyLeftEffectAreaEvent> {

		public RecvEvent_EffectArea_OnEnemyLeftArea() {
		}

		public override string ReflectedMethodName => "OnEnemyLeftArea";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// A cast failure surfaces here as InvalidCastException, because the event is not
			// type-checked before the call.
			return ReflectedObject.OnEnemyLeftArea((global::ElroRia.RiftWorlds.General.ReactAssets.Events.EnemyLeftEffectAreaEvent)ev);
		}
		public override string ToString() {
			// Label reads "RecvEvent: EnemyLeftEffectAreaEvent > EffectArea.OnEnemyLeftArea".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.General.ReactAssets.Events.EnemyLeftEffectAreaEvent).Name + " > EffectArea.OnEnemyLeftArea";
		}
	}
}
