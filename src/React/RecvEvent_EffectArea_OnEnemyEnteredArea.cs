/*
 * Receives EnemyEnteredEffectAreaEvent and hands it to OnEnemyEnteredArea on the inherited
 * ReflectedObject, an EffectArea, passing back whatever NodeResult that method produces.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Skill/EffectArea/RecvEvent/OnEnemyEnteredArea")]
	public class RecvEvent_EffectArea_OnEnemyEnteredArea : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.EffectArea,global::ElroRia.RiftWorlds.General.ReactAssets.Events.EnemyEnteredEffectAreaEvent> {

		public RecvEvent_EffectArea_OnEnemyEnteredArea() {
		}

		/// <summary>
		/// Returns the same name as the method that DispatchEvent invokes, so the two stay paired.
		/// </summary>
		public override string ReflectedMethodName => "OnEnemyEnteredArea";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			return ReflectedObject.OnEnemyEnteredArea((global::ElroRia.RiftWorlds.General.ReactAssets.Events.EnemyEnteredEffectAreaEvent)ev);
		}
		public override string ToString() {
			// typeof(...).Name drops the namespace, giving "RecvEvent: EnemyEnteredEffectAreaEvent
			// > EffectArea.OnEnemyEnteredArea".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.General.ReactAssets.Events.EnemyEnteredEffectAreaEvent).Name + " > EffectArea.OnEnemyEnteredArea";
		}
	}
}
