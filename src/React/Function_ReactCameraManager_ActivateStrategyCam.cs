/*
 * React node with no variables that calls ActivateStrategyCam on its reflected ReactCameraManager
 * object.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "ReactCameraManager/Function/ActivateStrategyCam" )]
	public class Function_ReactCameraManager_ActivateStrategyCam : Function<ReactCameraManager>
	{

		/// <summary>
		/// Also the name of the method ExecuteFunction calls.
		/// </summary>
		override public string ReflectedMethodName{ get{ return "ActivateStrategyCam"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.ActivateStrategyCam(  );
		}
		/// <summary>
		/// Appends [ReactCameraManager.ActivateStrategyCam] after a space.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[ReactCameraManager.ActivateStrategyCam]" );
		}
	}
}
