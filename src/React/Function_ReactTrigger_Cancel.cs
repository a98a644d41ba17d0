/*
 * React node that calls Cancel on its reflected ReactTrigger object and takes no inputs.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Triggers/ReactTrigger/Function/Cancel" )]
	public class Function_ReactTrigger_Cancel : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.ReactTrigger>
	{

		/// <summary>
		/// Same name as the method ExecuteFunction calls.
		/// </summary>
		override public string ReflectedMethodName{ get{ return "Cancel"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.Cancel(  );
		}
		/// <summary>
		/// The label [ReactTrigger.Cancel] sets it apart from the PhysicalDamageOverTime and
		/// Projectile Cancel nodes.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[ReactTrigger.Cancel]" );
		}
	}
}
