/*
 * Node bound to an EffectArea that casts each incoming ReactEvent to EffectAreaTickEvent and
 * forwards it to the area's OnAreaTick, returning that call's NodeResult unchanged.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Skill/EffectArea/RecvEvent/OnAreaTick")]
	public class RecvEvent_EffectArea_OnAreaTick : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.EffectArea,global::ElroRia.RiftWorlds.General.ReactAssets.Events.EffectAreaTickEvent> {

		public RecvEvent_EffectArea_OnAreaTick() {
		}

		public override string ReflectedMethodName => "OnAreaTick";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// The explicit cast throws InvalidCastException if ev is any other event type, and a
			// null ev is passed on as null.
			return ReflectedObject.OnAreaTick((global::ElroRia.RiftWorlds.General.ReactAssets.Events.EffectAreaTickEvent)ev);
		}
		public override string ToString() {
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.General.ReactAssets.Events.EffectAreaTickEvent).Name + " > EffectArea.OnAreaTick";
		}
	}
}
