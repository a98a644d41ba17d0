/*
 * Casts a CustomActionEvent and calls OnCustomActionCalled on a Skill target, handing the
 * NodeResult from that call back unchanged.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"Skill/Skill/RecvEvent/OnCustomActionCalled")]
	public class RecvEvent_Skill_OnCustomActionCalled : RecvEvent<global::ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Skill,global::ElroRia.RiftWorlds.General.ReactAssets.Events.CustomActionEvent> {

		public RecvEvent_Skill_OnCustomActionCalled() {
		}

		public override string ReflectedMethodName => "OnCustomActionCalled";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// Throws InvalidCastException if the dispatched event is not a CustomActionEvent.
			return ReflectedObject.OnCustomActionCalled((global::ElroRia.RiftWorlds.General.ReactAssets.Events.CustomActionEvent)ev);
		}
		public override string ToString() {
			// Label: "RecvEvent: CustomActionEvent > Skill.OnCustomActionCalled".
			return "RecvEvent: " + typeof(global::ElroRia.RiftWorlds.General.ReactAssets.Events.CustomActionEvent).Name + " > Skill.OnCustomActionCalled";
		}
	}
}
