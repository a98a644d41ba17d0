/*
 * React node that calls Projectile.SpawnVFXAtHeroPosition with only a VFX name and an offset.
 * Unlike the SpawnAt nodes, it has no label, attach or living-target options.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/Projectile/Function/SpawnVFXAtHeroPosition" )]
	public class Function_Projectile_SpawnVFXAtHeroPosition : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.Projectile>
	{

	/// <summary>
	/// Tagged EffectReference like effectName in the other spawn nodes, and passed first.
	/// </summary>
	[ReactVar( false )]	[ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers.EffectReference]
	public string vfxName;

	[ReactVar( false )]
	public Vector3 offset;

		override public string ReflectedMethodName{ get{ return "SpawnVFXAtHeroPosition"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.SpawnVFXAtHeroPosition( vfxName, offset );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Projectile.SpawnVFXAtHeroPosition]" );
		}
	}
}
