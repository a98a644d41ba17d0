/*
 * Exposes CritChanceReactModifier.SetTimedAttributeModifier as a React function node;
 * ExecuteFunction passes the configured type field to ReflectedObject on every run.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;
using ElroRia.RiftWorlds.GeneralUtilities;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/CritChanceReactModifier/Function/SetTimedAttributeModifier")]
	public class Function_CritChanceReactModifier_SetTimedAttributeModifier : Function<CritChanceReactModifier>
	{
		/// <summary>
		/// The sole argument for the call; it is read when the node executes, so edits made before
		/// then take effect.
		/// </summary>
		[ReactVar(false)]
		public AttributeModifiers type;

		public override string ReflectedMethodName
		{
			get { return "SetTimedAttributeModifier"; }
		}

		override protected void ExecuteFunction()
		{
			ReflectedObject.SetTimedAttributeModifier(type);
		}

		public override string ToString()
		{
			// The output omits type, so nodes that differ only in that field cannot be told apart
			// by this string.
			return base.ToString()
			       + " " + string.Format(
				       "[CritChanceReactModifier.SetTimedAttributeModifier]"
			       );
		}
	}
}
