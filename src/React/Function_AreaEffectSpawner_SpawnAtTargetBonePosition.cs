/*
 * Function node that calls AreaEffectSpawner.SpawnAtTargetBonePosition with seven node-stored
 * settings when executed. It mirrors the SpawnAtBonePosition node and adds a useRelativeRotation
 * flag.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;



	[Serializable]
	[ReactNode(true, null, path = "Effect/AreaEffectSpawner/Function/SpawnAtTargetBonePosition")]
	public class Function_AreaEffectSpawner_SpawnAtTargetBonePosition : Function<AreaEffectSpawner>
	{
		[ReactVar(false), EffectReference]
		public string effectName;
		[ReactVar(false)]
		public string label;
		[ReactVar(false)]
		public string boneName;
		/// <summary>
		/// Vector3 field; left unset it is (0, 0, 0).
		/// </summary>
		[ReactVar(false)]
		public Vector3 offset;
		[ReactVar(false)]
		public bool stickToBone;
		/// <summary>
		/// Extra flag not present on SpawnAtBonePosition; it is passed as the sixth argument.
		/// </summary>
		[ReactVar(false)]
		public bool useRelativeRotation;
		[ReactVar(false)]
		public bool requiresLivingTarget;

		public override string ReflectedMethodName
		{
			get
			{
				return "SpawnAtTargetBonePosition";
			}
		}

		protected override void ExecuteFunction()
		{
			// Argument order is effectName, label, boneName, offset, stickToBone,
			// useRelativeRotation, requiresLivingTarget.
			ReflectedObject.SpawnAtTargetBonePosition(effectName, label, boneName, offset, stickToBone, useRelativeRotation, requiresLivingTarget);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AreaEffectSpawner.SpawnAtTargetBonePosition]");
		}
	}
}
