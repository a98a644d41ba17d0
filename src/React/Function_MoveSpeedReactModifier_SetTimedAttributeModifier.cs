/*
 * React node that forwards to MoveSpeedReactModifier.SetTimedAttributeModifier. The serialized
 * type field is its only input and is passed as is each time the node runs.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Hero/Attribute Modifiers/MoveSpeedReactModifier/Function/SetTimedAttributeModifier" )]
	public class Function_MoveSpeedReactModifier_SetTimedAttributeModifier : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers.MoveSpeedReactModifier>
	{

	[ReactVar( false )]
	public ElroRia.RiftWorlds.GeneralUtilities.AttributeModifiers type;

		override public string ReflectedMethodName{ get{ return "SetTimedAttributeModifier"; } }
		/// <summary>
		/// Calls straight through and reads no return value, so any effect happens inside the
		/// reflected MoveSpeedReactModifier.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.SetTimedAttributeModifier( type );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[MoveSpeedReactModifier.SetTimedAttributeModifier]" );
		}
	}
}
