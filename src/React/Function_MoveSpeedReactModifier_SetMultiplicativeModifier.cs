/*
 * Runs MoveSpeedReactModifier.SetMultiplicativeModifier from a React graph, with the node's
 * serialized type value as the single argument.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Hero/Attribute Modifiers/MoveSpeedReactModifier/Function/SetMultiplicativeModifier" )]
	public class Function_MoveSpeedReactModifier_SetMultiplicativeModifier : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers.MoveSpeedReactModifier>
	{

	[ReactVar( false )]
	public ElroRia.RiftWorlds.GeneralUtilities.AttributeModifiers type;

		/// <summary>
		/// Returns the same name as the method ExecuteFunction calls, so both refer to one method
		/// on the ReflectedObject.
		/// </summary>
		override public string ReflectedMethodName{ get{ return "SetMultiplicativeModifier"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.SetMultiplicativeModifier( type );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[MoveSpeedReactModifier.SetMultiplicativeModifier]" );
		}
	}
}
