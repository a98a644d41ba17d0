/*
 * Condition node that calls Health.GreaterThan with a serialized percentage and returns the result
 * unchanged.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React
{
    [ReactNode(true, null, path = "Hero/Attribute Modifiers/Health/Condition/GreaterThan")]
	[Serializable()]
	public class Condition_Health_GreaterThan : Condition<Health>
	{
		/// <summary>
		/// The value is passed as is, so its scale, 0 to 1 or 0 to 100, must match what
		/// Health.GreaterThan expects.
		/// </summary>
		[ReactVar(false)] public float healthPercentage;

		public override String ReflectedMethodName { get { return "GreaterThan"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.GreaterThan(healthPercentage);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Health.GreaterThan]"); ;}
    }

}
