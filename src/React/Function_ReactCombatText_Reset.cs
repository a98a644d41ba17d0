/*
 * React node that calls Reset on its reflected ReactCombatText object and takes no inputs.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "CombatText/ReactCombatText/Function/Reset" )]
	public class Function_ReactCombatText_Reset : Function<ElroRia.RiftWorlds.CoreLoop.Battle.React.CombatText.ReactCombatText>
	{

		/// <summary>
		/// Matches the method called in ExecuteFunction.
		/// </summary>
		override public string ReflectedMethodName{ get{ return "Reset"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset(  );
		}
		/// <summary>
		/// The label [ReactCombatText.Reset] tells it apart from Reset nodes on other types.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[ReactCombatText.Reset]" );
		}
	}
}
