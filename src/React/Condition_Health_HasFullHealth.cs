/*
 * Condition node that returns Health.HasFullHealth, needing no configuration since the call takes
 * no arguments.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React
{
    [ReactNode(true, null, path = "Hero/Attribute Modifiers/Health/Condition/HasFullHealth")]
	[Serializable()]
	public class Condition_Health_HasFullHealth : Condition<Health>
	{
		public override String ReflectedMethodName { get { return "HasFullHealth"; } }
		protected override bool ConditionCheck()
		{
			// The answer is fetched fresh at every check, so a change in health shows up at the
			// next evaluation.
			return ReflectedObject.HasFullHealth();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Health.HasFullHealth]"); ;}
    }

}
