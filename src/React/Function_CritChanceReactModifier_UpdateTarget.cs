/*
 * Exposes CritChanceReactModifier.UpdateTarget as a React function node with no inputs;
 * ExecuteFunction calls ReflectedObject.UpdateTarget without arguments.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/CritChanceReactModifier/Function/UpdateTarget")]
	public class Function_CritChanceReactModifier_UpdateTarget : Function<CritChanceReactModifier>
	{
		public override string ReflectedMethodName
		{
			get { return "UpdateTarget"; }
		}

		override protected void ExecuteFunction()
		{
			ReflectedObject.UpdateTarget();
		}

		public override string ToString()
		{
			// The label names only the target method; no field value appears, because this node
			// holds none.
			return base.ToString()
			       + " " + string.Format(
				       "[CritChanceReactModifier.UpdateTarget]"
			       );
		}
	}
}
