/*
 * Function node that, when executed, passes its stored AttributeModifiers value to
 * ResetMultiplicativeModifier on the reflected AbilityPowerReactModifier. Nothing is returned; the
 * change, if any, is held by the modifier object.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
	using ElroRia.RiftWorlds.GeneralUtilities;



	[Serializable]
	[ReactNode(true, null, path = "Hero/Attribute Modifiers/AbilityPowerReactModifier/Function/ResetMultiplicativeModifier")]
	public class Function_AbilityPowerReactModifier_ResetMultiplicativeModifier : Function<AbilityPowerReactModifier>
	{
		/// <summary>
		/// Picked per node and read fresh each time ExecuteFunction runs.
		/// </summary>
		[ReactVar(false)]
		public AttributeModifiers type;

		public override string ReflectedMethodName
		{
			get
			{
				return "ResetMultiplicativeModifier";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.ResetMultiplicativeModifier(type);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AbilityPowerReactModifier.ResetMultiplicativeModifier]");
		}
	}
}
