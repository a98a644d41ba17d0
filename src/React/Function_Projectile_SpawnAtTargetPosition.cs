/*
 * React node that calls Projectile.SpawnAtTargetPosition with six node variables. It takes no bone
 * name and attaches by stickToTarget instead of stickToBone.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/Projectile/Function/SpawnAtTargetPosition" )]
	public class Function_Projectile_SpawnAtTargetPosition : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.Projectile>
	{

	/// <summary>
	/// Tagged EffectReference in addition to ReactVar.
	/// </summary>
	[ReactVar( false )]
	[ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
	public string effectName;

	[ReactVar( false )]
	public string label;

	[ReactVar( false )]
	public Vector3 offset;

	[ReactVar( false )]
	public bool stickToTarget;

	/// <summary>
	/// Fifth argument. The SpawnAtTargetBonePosition and SpawnVFXAtTargetPosition nodes also expose
	/// this flag.
	/// </summary>
	[ReactVar( false )]
	public bool useRelativeRotation;

	[ReactVar( false )]
	public bool requiresLivingTarget;

		override public string ReflectedMethodName{ get{ return "SpawnAtTargetPosition"; } }
		protected override void ExecuteFunction()
		{
			// Order passed: effectName, label, offset, stickToTarget, useRelativeRotation,
			// requiresLivingTarget.
			ReflectedObject.SpawnAtTargetPosition( effectName, label, offset, stickToTarget, useRelativeRotation, requiresLivingTarget );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Projectile.SpawnAtTargetPosition]" );
		}
	}
}
