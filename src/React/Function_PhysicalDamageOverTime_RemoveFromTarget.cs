/*
 * React node that calls RemoveFromTarget on its reflected PhysicalDamageOverTime object. It passes
 * nothing, so this node does not set which target is affected.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/PhysicalDamageOverTime/Function/RemoveFromTarget" )]
	public class Function_PhysicalDamageOverTime_RemoveFromTarget : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.PhysicalDamageOverTime>
	{

		/// <summary>
		/// Matches the method invoked in ExecuteFunction.
		/// </summary>
		override public string ReflectedMethodName{ get{ return "RemoveFromTarget"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.RemoveFromTarget(  );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[PhysicalDamageOverTime.RemoveFromTarget]" );
		}
	}
}
