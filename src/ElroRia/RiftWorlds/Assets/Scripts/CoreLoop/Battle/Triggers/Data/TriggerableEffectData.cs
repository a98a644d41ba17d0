using System;

using UnityEngine;

using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data
{
	/// <summary>
	/// One effect in a group. Target picks where it spawns, and Offset is applied relative to it.
	/// </summary>
	[Serializable]
	public class TriggerableEffectData
	{
		public TriggerableEffectRotation Rotation;

		public TriggerLocation Target;

		public bool FollowsTarget;
		public Vector3 Offset;
		public bool RequireLivingTarget;

		// Optional name of bone to attach the effect to
		public string AttachToBone;

		// (For optional bone attach) Should the effect rotate with the bone?
		public bool StickToBone;

		/// <summary>
		/// Asset path of the effect to spawn.
		/// </summary>
		[AssetPath(AssetTypes.Effects, true)]
		public string Effect;
	}
}
