/*
 * React node that calls ReactCombatText.SendModifierType with two node variables, a
 * HeroModifierTypes value and a buff flag, passed in that order.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "CombatText/ReactCombatText/Function/SendModifierType" )]
	public class Function_ReactCombatText_SendModifierType : Function<ElroRia.RiftWorlds.CoreLoop.Battle.React.CombatText.ReactCombatText>
	{

	[ReactVar( false )]
	public ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers.HeroModifierTypes types;

	/// <summary>
	/// Second argument, passed unchanged alongside types.
	/// </summary>
	[ReactVar( false )]
	public bool isBuff;

		override public string ReflectedMethodName{ get{ return "SendModifierType"; } }
		protected override void ExecuteFunction()
		{
			// Both values come straight from the node. Nothing is checked or converted here.
			ReflectedObject.SendModifierType( types, isBuff );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[ReactCombatText.SendModifierType]" );
		}
	}
}
