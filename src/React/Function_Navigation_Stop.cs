/*
 * React node that invokes Navigation.Stop on its reflected object and takes no inputs.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Navigation/Function/Stop" )]
	public class Function_Navigation_Stop : Function<Navigation>
	{

		override public string ReflectedMethodName{ get{ return "Stop"; } }
		/// <summary>
		/// Forwards directly. The node has no fields, so it keeps no state between runs.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.Stop(  );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Navigation.Stop]" );
		}
	}
}
