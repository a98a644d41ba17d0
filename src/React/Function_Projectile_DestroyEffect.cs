/*
 * React node that calls Projectile.DestroyEffect with the node's name variable. It is the
 * single-effect counterpart of DestroyAllEffects.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/Projectile/Function/DestroyEffect" )]
	public class Function_Projectile_DestroyEffect : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.Projectile>
	{

	/// <summary>
	/// Passed unchanged to DestroyEffect. Unlike effectName in the spawn nodes, this field is not
	/// tagged EffectReference.
	/// </summary>
	[ReactVar( false )]
	public string name;

		override public string ReflectedMethodName{ get{ return "DestroyEffect"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.DestroyEffect( name );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Projectile.DestroyEffect]" );
		}
	}
}
