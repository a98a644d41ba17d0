/*
 * React node that calls ActivateNavMeshObstacle on its reflected Navigation object when executed.
 * It declares no node variables.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Navigation/Function/ActivateNavMeshObstacle" )]
	public class Function_Navigation_ActivateNavMeshObstacle : Function<Navigation>
	{


		/// <summary>
		/// No arguments are passed, and the call is made on each execution.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.ActivateNavMeshObstacle(  );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Navigation.ActivateNavMeshObstacle]" );
		}
	}
}
