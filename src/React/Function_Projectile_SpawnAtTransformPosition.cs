/*
 * React node that calls Projectile.SpawnAtTransformPosition with five node variables. It has the
 * same shape as the hero variant, with stickToTransform as the attach flag.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/Projectile/Function/SpawnAtTransformPosition" )]
	public class Function_Projectile_SpawnAtTransformPosition : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.Projectile>
	{

	/// <summary>
	/// Both attributes sit on one line, so the field carries ReactVar and EffectReference like the
	/// effect names of the other spawn nodes.
	/// </summary>
	[ReactVar( false )]	[ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
	public string effectName;

	[ReactVar( false )]
	public string label;

	[ReactVar( false )]
	public Vector3 offset;

	[ReactVar( false )]
	public bool stickToTransform;

	[ReactVar( false )]
	public bool requiresLivingTarget;

		override public string ReflectedMethodName{ get{ return "SpawnAtTransformPosition"; } }
		protected override void ExecuteFunction()
		{
			// Five arguments, in field order.
			ReflectedObject.SpawnAtTransformPosition( effectName, label, offset, stickToTransform, requiresLivingTarget );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Projectile.SpawnAtTransformPosition]" );
		}
	}
}
