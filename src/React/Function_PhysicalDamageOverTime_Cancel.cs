/*
 * React node that calls Cancel on its reflected PhysicalDamageOverTime object and takes no inputs.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Damaging/PhysicalDamageOverTime/Function/Cancel" )]
	public class Function_PhysicalDamageOverTime_Cancel : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging.PhysicalDamageOverTime>
	{

		/// <summary>
		/// The name Cancel is shared with the Projectile and ReactTrigger nodes. The generic type
		/// argument decides which class receives the call.
		/// </summary>
		override public string ReflectedMethodName{ get{ return "Cancel"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.Cancel(  );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[PhysicalDamageOverTime.Cancel]" );
		}
	}
}
