/*
 * React node that calls Projectile.SpawnAtBonePosition with six node variables, passed in
 * declaration order: effect name, label, bone name, offset, stickToBone and requiresLivingTarget.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/Projectile/Function/SpawnAtBonePosition" )]
	public class Function_Projectile_SpawnAtBonePosition : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.Projectile>
	{

	/// <summary>
	/// Tagged EffectReference as well as ReactVar. It is the first argument of the spawn call.
	/// </summary>
	[ReactVar( false )]
	[ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
	public string effectName;

	[ReactVar( false )]
	public string label;

	[ReactVar( false )]
	public string boneName;

	[ReactVar( false )]
	public Vector3 offset;

	[ReactVar( false )]
	public bool stickToBone;

	[ReactVar( false )]
	public bool requiresLivingTarget;

		override public string ReflectedMethodName{ get{ return "SpawnAtBonePosition"; } }
		protected override void ExecuteFunction()
		{
			// Arguments are positional, so this order must match the method's parameter list.
			// boneName sits third, between label and offset.
			ReflectedObject.SpawnAtBonePosition( effectName, label, boneName, offset, stickToBone, requiresLivingTarget );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Projectile.SpawnAtBonePosition]" );
		}
	}
}
