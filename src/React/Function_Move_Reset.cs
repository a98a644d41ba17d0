/*
 * React node under the Effect/Move path that invokes Reset on its reflected Move object and takes
 * no inputs.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Effect/Move/Function/Reset" )]
	public class Function_Move_Reset : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect.Move>
	{

		override public string ReflectedMethodName{ get{ return "Reset"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset(  );
		}
		/// <summary>
		/// The label appended to the base string identifies the wrapped Move.Reset call.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Move.Reset]" );
		}
	}
}
