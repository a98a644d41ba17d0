/*
 * Navigation React node whose execution calls DeActivateNavMeshObstacle, with no arguments, on the
 * reflected Navigation object.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Navigation/Function/DeActivateNavMeshObstacle" )]
	public class Function_Navigation_DeActivateNavMeshObstacle : Function<Navigation>
	{

		/// <summary>
		/// Matches the method that ExecuteFunction calls, including its spelling and
		/// capitalisation.
		/// </summary>
		override public string ReflectedMethodName{ get{ return "DeActivateNavMeshObstacle"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.DeActivateNavMeshObstacle(  );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Navigation.DeActivateNavMeshObstacle]" );
		}
	}
}
