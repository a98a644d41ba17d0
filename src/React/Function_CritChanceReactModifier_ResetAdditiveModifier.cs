/*
 * Exposes CritChanceReactModifier.ResetAdditiveModifier as a React function node with one
 * configured input, the type field, which ExecuteFunction passes to ReflectedObject on each run.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using ElroRia.RiftWorlds.GeneralUtilities;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/CritChanceReactModifier/Function/ResetAdditiveModifier")]
	public class Function_CritChanceReactModifier_ResetAdditiveModifier : Function<CritChanceReactModifier>
	{
		/// <summary>
		/// The field is read when ExecuteFunction runs, so any change made before execution is the
		/// value passed.
		/// </summary>
		[ReactVar(false)]
		public AttributeModifiers type;

		public override string ReflectedMethodName
		{
			get { return "ResetAdditiveModifier"; }
		}

		override protected void ExecuteFunction()
		{
			ReflectedObject.ResetAdditiveModifier(type);
		}

		public override string ToString()
		{
			// The text leaves out the type value, so nodes that differ only in type print the same
			// string.
			return base.ToString()
			       + " " + string.Format(
				       "[CritChanceReactModifier.ResetAdditiveModifier]"
			       );
		}
	}
}
