/*
 * React node that calls Cancel on its reflected Projectile object. It defines no inputs.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/Projectile/Function/Cancel" )]
	public class Function_Projectile_Cancel : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.Projectile>
	{

		override public string ReflectedMethodName{ get{ return "Cancel"; } }
		/// <summary>
		/// Makes one call per execution and reads no result back.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.Cancel(  );
		}
		/// <summary>
		/// Returns the base text, a space, then [Projectile.Cancel].
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Projectile.Cancel]" );
		}
	}
}
