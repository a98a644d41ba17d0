/*
 * React node with no variables that calls UpdateTarget on its reflected MoveSpeedReactModifier
 * each time the node executes.
 */
using System;
using Bitscopic.Unity.Actions;
using Bitscopic.Unity.Actions.React.Variables;
using UnityEngine;

namespace React
{
	[System.Serializable]
	[ReactNode( true, null, path = "Hero/Attribute Modifiers/MoveSpeedReactModifier/Function/UpdateTarget" )]
	public class Function_MoveSpeedReactModifier_UpdateTarget : Function<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers.MoveSpeedReactModifier>
	{

		override public string ReflectedMethodName{ get{ return "UpdateTarget"; } }
		protected override void ExecuteFunction()
		{
			ReflectedObject.UpdateTarget(  );
		}
		/// <summary>
		/// The bracketed label names the wrapped type and method and is appended after a space to
		/// the base description.
		/// </summary>
		public override string ToString()
		{
			return base.ToString() + " " + string.Format( "[MoveSpeedReactModifier.UpdateTarget]" );
		}
	}
}
