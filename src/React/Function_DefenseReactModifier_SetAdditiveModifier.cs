/*
 * Exposes DefenseReactModifier.SetAdditiveModifier as a React function node; ExecuteFunction
 * passes the configured type field as the one argument to ReflectedObject.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using ElroRia.RiftWorlds.GeneralUtilities;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/DefenseReactModifier/Function/SetAdditiveModifier")]
	public class Function_DefenseReactModifier_SetAdditiveModifier : Function<DefenseReactModifier>
	{
		/// <summary>
		/// Read at each execution, so changing it between runs changes what the call receives.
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
			// The output leaves out type, so nodes with different types look the same here.
			return base.ToString()
			       + " " + string.Format(
				       "[DefenseReactModifier.SetAdditiveModifier]"
			       );
		}
	}
}
