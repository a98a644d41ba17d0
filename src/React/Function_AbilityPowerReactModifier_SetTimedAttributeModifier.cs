/*
 * Function node that calls SetTimedAttributeModifier on the reflected AbilityPowerReactModifier,
 * giving it the AttributeModifiers value stored on the node. No result comes back; the effect
 * stays inside the modifier object.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
	using ElroRia.RiftWorlds.GeneralUtilities;



	[Serializable]
	[ReactNode(true, null, path = "Hero/Attribute Modifiers/AbilityPowerReactModifier/Function/SetTimedAttributeModifier")]
	public class Function_AbilityPowerReactModifier_SetTimedAttributeModifier : Function<AbilityPowerReactModifier>
	{
		/// <summary>
		/// Passed unchanged on every execution; any timing is handled by the target method.
		/// </summary>
		[ReactVar(false)]
		public AttributeModifiers type;

		public override string ReflectedMethodName
		{
			get
			{
				return "SetTimedAttributeModifier";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.SetTimedAttributeModifier(type);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AbilityPowerReactModifier.SetTimedAttributeModifier]");
		}
	}
}
