/*
 * Function node that spawns an effect through AreaEffectSpawner.SpawnAtBonePosition, forwarding
 * six node-stored settings in declaration order when executed. All values are fixed per node
 * instance and read fresh on each run.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;



	[Serializable]
	[ReactNode(true, null, path = "Effect/AreaEffectSpawner/Function/SpawnAtBonePosition")]
	public class Function_AreaEffectSpawner_SpawnAtBonePosition : Function<AreaEffectSpawner>
	{
		/// <summary>
		/// Carries the extra EffectReference attribute, unlike the other fields.
		/// </summary>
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
		[ReactVar(false)]
		public bool requiresLivingTarget;

		public override string ReflectedMethodName
		{
			get
			{
				return "SpawnAtBonePosition";
			}
		}

		/// <summary>
		/// Argument order is effectName, label, boneName, offset, stickToBone,
		/// requiresLivingTarget; reordering the fields would not change this call, but reordering
		/// the arguments would.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.SpawnAtBonePosition(effectName, label, boneName, offset, stickToBone, requiresLivingTarget);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AreaEffectSpawner.SpawnAtBonePosition]");
		}
	}
}
