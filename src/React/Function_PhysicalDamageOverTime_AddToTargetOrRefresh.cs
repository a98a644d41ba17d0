/*
 * React node that invokes PhysicalDamageOverTime.AddToTargetOrRefresh with no arguments. It is a
 * separate node from the plain AddToTarget one under the same parent path.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/PhysicalDamageOverTime/Function/AddToTargetOrRefresh" )]
	public class Function_PhysicalDamageOverTime_AddToTargetOrRefresh : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.PhysicalDamageOverTime>
	{

		override public string ReflectedMethodName{ get{ return "AddToTargetOrRefresh"; } }
		/// <summary>
		/// Whether the call adds or refreshes is decided inside the reflected object, not here.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.AddToTargetOrRefresh(  );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[PhysicalDamageOverTime.AddToTargetOrRefresh]" );
		}
	}
}
