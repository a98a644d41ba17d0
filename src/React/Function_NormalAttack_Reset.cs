/*
 * React node under Damaging/NormalAttack that calls Reset on its reflected NormalAttack object. It
 * has no node variables.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/NormalAttack/Function/Reset" )]
	public class Function_NormalAttack_Reset : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.NormalAttack>
	{

		override public string ReflectedMethodName{ get{ return "Reset"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset(  );
		}
		/// <summary>
		/// The label reads [NormalAttack.Reset], which tells it apart from the other Reset nodes
		/// that share the method name.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[NormalAttack.Reset]" );
		}
	}
}
