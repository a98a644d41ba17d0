/*
 * React node that calls Reset on its reflected Projectile object. It has no node variables.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/Projectile/Function/Reset" )]
	public class Function_Projectile_Reset : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.Projectile>
	{

		override public string ReflectedMethodName{ get{ return "Reset"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset(  );
		}
		/// <summary>
		/// The label [Projectile.Reset] tells this node apart from the NormalAttack, Move and other
		/// Reset nodes.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Projectile.Reset]" );
		}
	}
}
