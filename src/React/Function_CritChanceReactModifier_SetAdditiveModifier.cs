/*
 * Exposes CritChanceReactModifier.SetAdditiveModifier as a React function node; the configured
 * type field is the single argument passed to ReflectedObject on each execution.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using ElroRia.RiftWorlds.GeneralUtilities;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/CritChanceReactModifier/Function/SetAdditiveModifier")]
	public class Function_CritChanceReactModifier_SetAdditiveModifier : Function<CritChanceReactModifier>
	{
		/// <summary>
		/// Read at each execution, so changing it between runs changes the argument passed.
		/// </summary>
		[ReactVar(false)]
		public AttributeModifiers type;

		public override string ReflectedMethodName
		{
			get { return "SetAdditiveModifier"; }
		}

		override protected void ExecuteFunction()
		{
			ReflectedObject.SetAdditiveModifier(type);
		}

		public override string ToString()
		{
			// The type value is not part of this text, so nodes with different types look the same
			// here.
			return base.ToString()
			       + " " + string.Format(
				       "[CritChanceReactModifier.SetAdditiveModifier]"
			       );
		}
	}
}
