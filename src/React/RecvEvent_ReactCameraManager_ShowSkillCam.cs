/*
 * Routes a ShowSkillCameraEvent to ReactCameraManager.ShowSkillCam and returns its NodeResult.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"ReactCameraManager/RecvEvent/ShowSkillCam")]
	public class RecvEvent_ReactCameraManager_ShowSkillCam : RecvEvent<global::ReactCameraManager,global::ShowSkillCameraEvent> {

		public RecvEvent_ReactCameraManager_ShowSkillCam() {
		}

		/// <summary>
		/// Shorter than the event type name ShowSkillCameraEvent, so the two do not match.
		/// </summary>
		public override string ReflectedMethodName => "ShowSkillCam";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// A wrong event type makes the cast throw.
			return ReflectedObject.ShowSkillCam((global::ShowSkillCameraEvent)ev);
		}
		public override string ToString() {
			return "RecvEvent: " + typeof(global::ShowSkillCameraEvent).Name + " > ReactCameraManager.ShowSkillCam";
		}
	}
}
