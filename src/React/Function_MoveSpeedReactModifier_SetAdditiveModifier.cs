/*
 * React node for the SetAdditiveModifier call on a MoveSpeedReactModifier. Running the node
 * invokes that method once with the node's stored type value.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Hero/Attribute Modifiers/MoveSpeedReactModifier/Function/SetAdditiveModifier" )]
	public class Function_MoveSpeedReactModifier_SetAdditiveModifier : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers.MoveSpeedReactModifier>
	{

	[ReactVar( false )]
	public ElroRia.RiftWorlds.GeneralUtilities.AttributeModifiers type;

		override public string ReflectedMethodName{ get{ return "SetAdditiveModifier"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.SetAdditiveModifier( type );
		}
		/// <summary>
		/// Appends the bracketed type-and-method label to the base text after a space.
		/// string.Format with no placeholders returns the literal unchanged.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[MoveSpeedReactModifier.SetAdditiveModifier]" );
		}
	}
}
