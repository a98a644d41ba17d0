/*
 * React node that calls Projectile.SpawnAtTargetBonePosition with seven node variables, the most
 * of any spawn node here. It adds useRelativeRotation to the set the bone variant takes.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/Projectile/Function/SpawnAtTargetBonePosition" )]
	public class Function_Projectile_SpawnAtTargetBonePosition : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.Projectile>
	{

	[ReactVar( false )]	[ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
	public string effectName;

	[ReactVar( false )]
	public string label;

	[ReactVar( false )]
	public string boneName;

	[ReactVar( false )]
	public Vector3 offset;

	[ReactVar( false )]
	public bool stickToBone;

	/// <summary>
	/// Passed sixth, between stickToBone and requiresLivingTarget. The hero and transform spawn
	/// nodes have no such variable.
	/// </summary>
	[ReactVar( false )]
	public bool useRelativeRotation;

	[ReactVar( false )]
	public bool requiresLivingTarget;

		override public string ReflectedMethodName{ get{ return "SpawnAtTargetBonePosition"; } }
		protected override void ExecuteFunction()
		{
			// Seven positional arguments in field order. Reordering the fields does not change
			// this call; only the order written here does.
			ReflectedObject.SpawnAtTargetBonePosition( effectName, label, boneName, offset, stickToBone, useRelativeRotation, requiresLivingTarget );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Projectile.SpawnAtTargetBonePosition]" );
		}
	}
}
