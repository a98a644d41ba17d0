/*
 * Casts the event to ShowActionCameraEvent and calls ReactCameraManager.ShowActionCamera,
 * returning that call's NodeResult.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"ReactCameraManager/RecvEvent/ShowActionCamera")]
	public class RecvEvent_ReactCameraManager_ShowActionCamera : RecvEvent<global::ReactCameraManager,global::ShowActionCameraEvent> {

		public RecvEvent_ReactCameraManager_ShowActionCamera() {
		}

		/// <summary>
		/// Omits the "Event" suffix that the event type carries.
		/// </summary>
		public override string ReflectedMethodName => "ShowActionCamera";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			return ReflectedObject.ShowActionCamera((global::ShowActionCameraEvent)ev);
		}
		public override string ToString() {
			// Label: "RecvEvent: ShowActionCameraEvent > ReactCameraManager.ShowActionCamera".
			return "RecvEvent: " + typeof(global::ShowActionCameraEvent).Name + " > ReactCameraManager.ShowActionCamera";
		}
	}
}
