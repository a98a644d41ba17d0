/*
 * Sends a RevertCameraPositionEvent to ReactCameraManager.RevertCameraPositionEvent; both types
 * sit in the global namespace, hence the global:: qualifier.
 */
namespace React
{
	using UnityEngine;

	[System.Serializable]
	[ReactNode(true, null, path = @"ReactCameraManager/RecvEvent/RevertCameraPositionEvent")]
	public class RecvEvent_ReactCameraManager_RevertCameraPositionEvent : RecvEvent<global::ReactCameraManager,global::RevertCameraPositionEvent> {

		public RecvEvent_ReactCameraManager_RevertCameraPositionEvent() {
		}

		/// <summary>
		/// Here the method name is the same as the event type's name, so the label repeats it.
		/// </summary>
		public override string ReflectedMethodName => "RevertCameraPositionEvent";

		protected override NodeResult DispatchEvent(ReactEvent ev) {
			// Cast then delegate; a wrong event type throws.
			return ReflectedObject.RevertCameraPositionEvent((global::RevertCameraPositionEvent)ev);
		}
		public override string ToString() {
			return "RecvEvent: " + typeof(global::RevertCameraPositionEvent).Name + " > ReactCameraManager.RevertCameraPositionEvent";
		}
	}
}
