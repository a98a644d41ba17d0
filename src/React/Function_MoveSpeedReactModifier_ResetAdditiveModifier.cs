/*
 * Wraps MoveSpeedReactModifier.ResetAdditiveModifier as a serializable React graph node. When the
 * node executes, its one variable, type, is handed straight to that method.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Hero/Attribute Modifiers/MoveSpeedReactModifier/Function/ResetAdditiveModifier" )]
	public class Function_MoveSpeedReactModifier_ResetAdditiveModifier : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers.MoveSpeedReactModifier>
	{

	/// <summary>
	/// Set on the node rather than computed. ExecuteFunction forwards it unchanged as the only
	/// argument.
	/// </summary>
	[ReactVar( false )]
	public ElroRia.RiftWorlds.GeneralUtilities.AttributeModifiers type;

		override public string ReflectedMethodName{ get{ return "ResetAdditiveModifier"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.ResetAdditiveModifier( type );
		}
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[MoveSpeedReactModifier.ResetAdditiveModifier]" );
		}
	}
}
