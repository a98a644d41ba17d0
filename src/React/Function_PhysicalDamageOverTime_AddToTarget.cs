/*
 * React node that calls AddToTarget on its reflected PhysicalDamageOverTime object. It passes no
 * target, so the node itself chooses none.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/PhysicalDamageOverTime/Function/AddToTarget" )]
	public class Function_PhysicalDamageOverTime_AddToTarget : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.PhysicalDamageOverTime>
	{

		/// <summary>
		/// Reports the same method name that ExecuteFunction calls.
		/// </summary>
		override public string ReflectedMethodName{ get{ return "AddToTarget"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.AddToTarget(  );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[PhysicalDamageOverTime.AddToTarget]" );
		}
	}
}
