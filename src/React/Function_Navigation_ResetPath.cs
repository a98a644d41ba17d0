/*
 * Navigation React node that calls ResetPath on its reflected object each time it executes. It has
 * no node variables.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Navigation/Function/ResetPath" )]
	public class Function_Navigation_ResetPath : Function<Navigation>
	{

		override public string ReflectedMethodName{ get{ return "ResetPath"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.ResetPath(  );
		}
		/// <summary>
		/// Returns the base description, then a space, then the bracketed method label.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[Navigation.ResetPath]" );
		}
	}
}
