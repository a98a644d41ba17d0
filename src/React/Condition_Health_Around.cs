/*
 * Condition node that passes a health percentage and a threshold to Health.Around and returns the
 * boolean that comes back.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React
{
    [ReactNode(true, null, path = "Hero/Attribute Modifiers/Health/Condition/Around")]
	[Serializable()]
	public class Condition_Health_Around : Condition<Health>
	{
		[ReactVar(false)] public float healthPercentage;
		/// <summary>
		/// This is the second argument, after healthPercentage, and this node does not check its
		/// range before the call.
		/// </summary>
		[ReactVar(false)] public float threshold;

		public override String ReflectedMethodName { get { return "Around"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.Around(healthPercentage, threshold);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Health.Around]"); ;}
    }

}
