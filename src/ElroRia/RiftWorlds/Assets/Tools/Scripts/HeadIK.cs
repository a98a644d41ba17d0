/*
 * Turns a character's waist and neck toward a target on each batched late update. Each bone blends
 * halfway toward a look rotation that is combined with its pose from Awake. Bone references can be
 * saved as paths relative to this transform and later found again from those paths.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils;
using ElroRia.RiftWorlds.Helpers.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.Scripts
{
	public class HeadIK : MonoBehaviour, IModelIndependentComponent
	{
		public Transform target;
		public Transform neck;
		public Transform waist;

		[SerializeField, HideInInspector] private string neckPath;
		[SerializeField, HideInInspector] private string waistPath;
		
		private Quaternion originNeckRotation;
		private Quaternion originWaistRotation;

		#region Registered volatile fields
		public bool VolatileStateIsValid()
		{
			return neck != null && waist != null;
		}

		public void SaveVolatileState()
		{
			neckPath = transform.GetChildRelativePath(neck);
			waistPath = transform.GetChildRelativePath(waist);
		}

		public void RestoreVolatileState()
		{
			// An empty path is skipped, so a reference that was never saved stays as it is.
			if (!string.IsNullOrEmpty(neckPath))
				neck = transform.GetChildFromPath(neckPath);
			
			if (!string.IsNullOrEmpty(waistPath))
				waist = transform.GetChildFromPath(waistPath);
		}
		#endregion
		/// <summary>
		/// If the target carries its own HeadIK, this aims at its "RigHead" child, and otherwise at
		/// the target itself. A null argument leaves any existing target in place.
		/// </summary>
		public void SetTarget(Transform target)
		{
			if (target != null)
			{
				HeadIK head = target.GetComponent<HeadIK>();
				this.target = null;
				if (head != null)
					this.target = head.transform.FindDeepChild("RigHead");
			}
			if(this.target == null)
				this.target = target;
		}
		
		private void Reset()
		{
			neck = transform.FindDeepChild("RigNeck");
			waist = transform.FindDeepChild("RigSpine1");
		}
		
		/// <summary>
		/// The world rotations captured here act as rest offsets, and the look rotation is
		/// multiplied onto them.
		/// </summary>
		private void Awake()
		{
			if(neck != null)
				originNeckRotation = neck.rotation;
			if(waist != null)
				originWaistRotation = waist.rotation;
		}

		#region VisualSettings
		private void OnEnable()
		{
			VisualSettings.RegisterForLateUpdate(this, BatchLateUpdate);
		}

		private void OnDisable()
		{
			VisualSettings.UnregisterForLateUpdate(this, BatchLateUpdate);
		}
		#endregion

		void BatchLateUpdate ()
		{
			if (target == null)
				return;
			
			if (neck != null)
			{
				Vector3 direction = target.position - neck.position;
				Vector3 fwd = transform.forward;
				// Vector3.Angle returns 0 to 180 degrees, so only a direction exactly opposite
				// forward is skipped.
				if (Vector3.Angle(fwd, direction) < 180)
				{
					Quaternion lookattarget = Quaternion.LookRotation(direction);
					if(waist!=null)
						waist.rotation = Quaternion.Slerp(waist.rotation, lookattarget * originWaistRotation, 0.5f);
					neck.rotation = Quaternion.Slerp(neck.rotation, lookattarget * originNeckRotation, 0.5f);
				}
			}
		}
	}
}
