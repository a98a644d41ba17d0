/*
 * React node that calls DestroyAll on the reflected PhysicalDamageOverTime object when executed.
 * The node carries no variables.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/PhysicalDamageOverTime/Function/DestroyAll" )]
	public class Function_PhysicalDamageOverTime_DestroyAll : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.PhysicalDamageOverTime>
	{

		override public string ReflectedMethodName{ get{ return "DestroyAll"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.DestroyAll(  );
		}
		/// <summary>
		/// Appends [PhysicalDamageOverTime.DestroyAll] after a space, so the text names the wrapped
		/// call.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[PhysicalDamageOverTime.DestroyAll]" );
		}
	}
}
