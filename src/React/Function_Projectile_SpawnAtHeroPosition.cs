/*
 * React node that calls Projectile.SpawnAtHeroPosition with five node variables. Unlike the bone
 * variant it takes no bone name, and its attach flag is stickToHero.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/Projectile/Function/SpawnAtHeroPosition" )]
	public class Function_Projectile_SpawnAtHeroPosition : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.Projectile>
	{

	[ReactVar( false )]
	[ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
	public string effectName;

	[ReactVar( false )]
	public string label;

	[ReactVar( false )]
	public Vector3 offset;

	/// <summary>
	/// Fourth argument of the call, in the slot that SpawnAtBonePosition fills with stickToBone.
	/// </summary>
	[ReactVar( false )]
	public bool stickToHero;

	[ReactVar( false )]
	public bool requiresLivingTarget;

		override public string ReflectedMethodName{ get{ return "SpawnAtHeroPosition"; } }
		protected override void ExecuteFunction()
		{
			// Arguments go in field order: effectName, label, offset, stickToHero,
			// requiresLivingTarget.
			ReflectedObject.SpawnAtHeroPosition( effectName, label, offset, stickToHero, requiresLivingTarget );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Projectile.SpawnAtHeroPosition]" );
		}
	}
}
