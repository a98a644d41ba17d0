/*
 * React node that calls FollowCurrentHero on its reflected ReactCameraManager. This node does not
 * pass in which hero is followed.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "ReactCameraManager/Function/FollowCurrentHero" )]
	public class Function_ReactCameraManager_FollowCurrentHero : Function<ReactCameraManager>
	{

		override public string ReflectedMethodName{ get{ return "FollowCurrentHero"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.FollowCurrentHero(  );
		}
		/// <summary>
		/// The label is appended after the base text and a space.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[ReactCameraManager.FollowCurrentHero]" );
		}
	}
}
