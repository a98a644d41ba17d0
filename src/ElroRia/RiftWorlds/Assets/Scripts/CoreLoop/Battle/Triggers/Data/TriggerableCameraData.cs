using System;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data
{
	/// <summary>
	/// Camera focus settings, copied into a CameraTriggerVO when the trigger fires.
	/// </summary>
	[Serializable]
	public class TriggerableCameraData : TriggerableData
	{
		// Base priority of camera AI behaviour
		public int BasePriority;

		// Length for how long the influence on the camera should be applied
		public float Duration;

		/// <summary>
		/// Passed on unchanged as CameraTriggerVO.Force.
		/// </summary>
		public bool Force;

		// Optional name of bone to target with the camera
		public string AttachToBone;
	}
}
