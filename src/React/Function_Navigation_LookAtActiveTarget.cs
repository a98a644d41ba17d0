/*
 * Navigation React node that, when executed, calls LookAtActiveTarget on the reflected object with
 * no arguments, so this node supplies no target itself.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Navigation/Function/LookAtActiveTarget" )]
	public class Function_Navigation_LookAtActiveTarget : Function<Navigation>
	{

		override public string ReflectedMethodName{ get{ return "LookAtActiveTarget"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.LookAtActiveTarget(  );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Navigation.LookAtActiveTarget]" );
		}
	}
}
