/*
 * Exposes DefenseReactModifier.SetMultiplicativeModifier as a React function node whose single
 * configured input, type, is passed to ReflectedObject every time ExecuteFunction runs.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using ElroRia.RiftWorlds.GeneralUtilities;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/DefenseReactModifier/Function/SetMultiplicativeModifier")]
	public class Function_DefenseReactModifier_SetMultiplicativeModifier : Function<DefenseReactModifier>
	{
		/// <summary>
		/// Passed as is at execution time; this node neither checks nor changes it.
		/// </summary>
		[ReactVar(false)]
		public AttributeModifiers type;

		public override string ReflectedMethodName
		{
			get { return "SetMultiplicativeModifier"; }
		}

		override protected void ExecuteFunction()
		{
			ReflectedObject.SetMultiplicativeModifier(type);
		}

		public override string ToString()
		{
			// Only the fixed label is appended; the chosen type is not shown.
			return base.ToString()
			       + " " + string.Format(
				       "[DefenseReactModifier.SetMultiplicativeModifier]"
			       );
		}
	}
}
