/*
 * React node that calls Reset on its reflected ReactTrigger object, alongside the ReactTrigger
 * Cancel node.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Triggers/ReactTrigger/Function/Reset" )]
	public class Function_ReactTrigger_Reset : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.ReactTrigger>
	{

		override public string ReflectedMethodName{ get{ return "Reset"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset(  );
		}
		/// <summary>
		/// Appends [ReactTrigger.Reset] to the base text after a space.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[ReactTrigger.Reset]" );
		}
	}
}
