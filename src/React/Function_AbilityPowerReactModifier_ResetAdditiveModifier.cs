/*
 * Function node that, on execution, calls ResetAdditiveModifier on the reflected
 * AbilityPowerReactModifier with the AttributeModifiers value stored on the node. It returns
 * nothing, so any effect lives in the modifier object.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
	using ElroRia.RiftWorlds.GeneralUtilities;



	[Serializable]
	[ReactNode(true, null, path = "Hero/Attribute Modifiers/AbilityPowerReactModifier/Function/ResetAdditiveModifier")]
	public class Function_AbilityPowerReactModifier_ResetAdditiveModifier : Function<AbilityPowerReactModifier>
	{
		/// <summary>
		/// Set per node instance and forwarded unchanged on every execution; which modifier entry
		/// it selects is up to the target.
		/// </summary>
		[ReactVar(false)]
		public AttributeModifiers type;

		public override string ReflectedMethodName
		{
			get
			{
				return "ResetAdditiveModifier";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.ResetAdditiveModifier(type);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AbilityPowerReactModifier.ResetAdditiveModifier]");
		}
	}
}
