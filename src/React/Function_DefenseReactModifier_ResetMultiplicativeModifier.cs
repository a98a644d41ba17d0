/*
 * Exposes DefenseReactModifier.ResetMultiplicativeModifier as a React function node; its single
 * configured input, type, is passed to ReflectedObject each time it executes.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using ElroRia.RiftWorlds.GeneralUtilities;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/DefenseReactModifier/Function/ResetMultiplicativeModifier")]
	public class Function_DefenseReactModifier_ResetMultiplicativeModifier : Function<DefenseReactModifier>
	{
		/// <summary>
		/// This is a public field of a Serializable class; it is read fresh at every execution, not
		/// captured when the node is built.
		/// </summary>
		[ReactVar(false)]
		public AttributeModifiers type;

		public override string ReflectedMethodName
		{
			get { return "ResetMultiplicativeModifier"; }
		}

		override protected void ExecuteFunction()
		{
			ReflectedObject.ResetMultiplicativeModifier(type);
		}

		public override string ToString()
		{
			// Only the method label is appended; the selected type does not appear.
			return base.ToString()
			       + " " + string.Format(
				       "[DefenseReactModifier.ResetMultiplicativeModifier]"
			       );
		}
	}
}
