/*
 * Function node that calls UpdateTarget on the reflected AbilityPowerReactModifier with no
 * arguments each time it is executed.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;



	[Serializable]
	[ReactNode(true, null, path = "Hero/Attribute Modifiers/AbilityPowerReactModifier/Function/UpdateTarget")]
	public class Function_AbilityPowerReactModifier_UpdateTarget : Function<AbilityPowerReactModifier>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "UpdateTarget";
			}
		}

		/// <summary>
		/// Takes no node fields, so repeated executions make the identical call; whatever target is
		/// chosen depends entirely on the modifier's own state.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.UpdateTarget();
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AbilityPowerReactModifier.UpdateTarget]");
		}
	}
}
