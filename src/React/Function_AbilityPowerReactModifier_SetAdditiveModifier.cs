/*
 * Function node that calls SetAdditiveModifier on the reflected AbilityPowerReactModifier with the
 * node's stored AttributeModifiers value. The call has no return value, so results show only
 * through the modifier object's state.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
	using ElroRia.RiftWorlds.GeneralUtilities;



	[Serializable]
	[ReactNode(true, null, path = "Hero/Attribute Modifiers/AbilityPowerReactModifier/Function/SetAdditiveModifier")]
	public class Function_AbilityPowerReactModifier_SetAdditiveModifier : Function<AbilityPowerReactModifier>
	{
		/// <summary>
		/// Forwarded as stored; each execution repeats the call with the current field value.
		/// </summary>
		[ReactVar(false)]
		public AttributeModifiers type;

		public override string ReflectedMethodName
		{
			get
			{
				return "SetAdditiveModifier";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.SetAdditiveModifier(type);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AbilityPowerReactModifier.SetAdditiveModifier]");
		}
	}
}
