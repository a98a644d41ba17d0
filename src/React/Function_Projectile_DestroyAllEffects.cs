/*
 * React node that calls DestroyAllEffects on its reflected Projectile object. It is the
 * no-argument counterpart of the DestroyEffect node, which names a single effect.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/Projectile/Function/DestroyAllEffects" )]
	public class Function_Projectile_DestroyAllEffects : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.Projectile>
	{

		/// <summary>
		/// Same name as the method ExecuteFunction calls.
		/// </summary>
		override public string ReflectedMethodName{ get{ return "DestroyAllEffects"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.DestroyAllEffects(  );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Projectile.DestroyAllEffects]" );
		}
	}
}
