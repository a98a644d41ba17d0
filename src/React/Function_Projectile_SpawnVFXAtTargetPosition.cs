/*
 * React node that calls Projectile.SpawnVFXAtTargetPosition with a VFX name, an offset and a
 * relative-rotation flag. It is the hero VFX node plus useRelativeRotation.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/Projectile/Function/SpawnVFXAtTargetPosition" )]
	public class Function_Projectile_SpawnVFXAtTargetPosition : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.Projectile>
	{

	[ReactVar( false )]	[ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
	public string vfxName;

	[ReactVar( false )]
	public Vector3 offset;

	/// <summary>
	/// Third argument. The hero VFX node has no equivalent.
	/// </summary>
	[ReactVar( false )]
	public bool useRelativeRotation;

		override public string ReflectedMethodName{ get{ return "SpawnVFXAtTargetPosition"; } }
		protected override void ExecuteFunction()
		{
			// Passes vfxName, offset and useRelativeRotation, in that order.
			ReflectedObject.SpawnVFXAtTargetPosition( vfxName, offset, useRelativeRotation );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Projectile.SpawnVFXAtTargetPosition]" );
		}
	}
}
