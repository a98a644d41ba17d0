/*
 * Exposes DefenseReactModifier.UpdateTarget as a React function node with no inputs;
 * ExecuteFunction calls ReflectedObject.UpdateTarget without arguments.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React
{
	[Serializable]
	[ReactNode(true, null, path="Hero/Attribute Modifiers/DefenseReactModifier/Function/UpdateTarget")]
	public class Function_DefenseReactModifier_UpdateTarget : Function<DefenseReactModifier>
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
			// The label names only the target method; this node has no field whose value could be
			// shown.
			return base.ToString()
			       + " " + string.Format(
				       "[DefenseReactModifier.UpdateTarget]"
			       );
		}
	}
}
