/*
 * React node that calls MoveToTarget on its reflected Navigation object. It passes no destination,
 * so none is supplied by this node.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Navigation/Function/MoveToTarget" )]
	public class Function_Navigation_MoveToTarget : Function<Navigation>
	{

		override public string ReflectedMethodName{ get{ return "MoveToTarget"; } }
		/// <summary>
		/// Makes the call once per node run.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.MoveToTarget(  );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Navigation.MoveToTarget]" );
		}
	}
}
