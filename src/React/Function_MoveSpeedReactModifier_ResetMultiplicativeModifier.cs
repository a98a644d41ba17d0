/*
 * Serializable React node that calls ResetMultiplicativeModifier on its ReflectedObject, a
 * MoveSpeedReactModifier, passing the AttributeModifiers value stored in the node.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Hero/Attribute Modifiers/MoveSpeedReactModifier/Function/ResetMultiplicativeModifier" )]
	public class Function_MoveSpeedReactModifier_ResetMultiplicativeModifier : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers.MoveSpeedReactModifier>
	{

	/// <summary>
	/// This is the only argument of the call. No check is made here, so whatever value the node
	/// holds reaches the method.
	/// </summary>
	[ReactVar( false )]
	public ElroRia.RiftWorlds.GeneralUtilities.AttributeModifiers type;

		override public string ReflectedMethodName{ get{ return "ResetMultiplicativeModifier"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.ResetMultiplicativeModifier( type );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[MoveSpeedReactModifier.ResetMultiplicativeModifier]" );
		}
	}
}
