/*
 * React node that calls Reset, with no arguments, on its reflected PhysicalDamageOverTime object.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/PhysicalDamageOverTime/Function/Reset" )]
	public class Function_PhysicalDamageOverTime_Reset : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.PhysicalDamageOverTime>
	{

		override public string ReflectedMethodName{ get{ return "Reset"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset(  );
		}
		/// <summary>
		/// The bracketed label sets this apart from the other Reset nodes, which share the method
		/// name but act on different types.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[PhysicalDamageOverTime.Reset]" );
		}
	}
}
