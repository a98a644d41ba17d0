/*
 * Condition node that calls Health.LessThan with a serialized percentage and returns the result,
 * mirroring the greater-than node.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React
{
    [ReactNode(true, null, path = "Hero/Attribute Modifiers/Health/Condition/LessThan")]
	[Serializable()]
	public class Condition_Health_LessThan : Condition<Health>
	{
		/// <summary>
		/// This must use the same scale as the greater-than node's field for paired thresholds to
		/// line up.
		/// </summary>
		[ReactVar(false)] public float healthPercentage;

		public override String ReflectedMethodName { get { return "LessThan"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.LessThan(healthPercentage);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Health.LessThan]"); ;}
    }

}
