/*
 * React node that calls DisableNavMesh on its reflected Navigation object. It takes no inputs.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Navigation/Function/DisableNavMesh" )]
	public class Function_Navigation_DisableNavMesh : Function<Navigation>
	{

		override public string ReflectedMethodName{ get{ return "DisableNavMesh"; } }
		/// <summary>
		/// A single forwarding call. Nothing is returned to the graph from here.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.DisableNavMesh(  );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Navigation.DisableNavMesh]" );
		}
	}
}
