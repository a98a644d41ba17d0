/*
 * Condition node that asks the Health modifier whether it has a target and returns that answer
 * unchanged.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React
{
    [ReactNode(true, null, path = "Hero/Attribute Modifiers/Health/Condition/HasTarget")]
	[Serializable()]
	public class Condition_Health_HasTarget : Condition<Health>
	{
		/// <summary>
		/// This is the same method name used by several other target nodes, and only the node's
		/// type parameter tells them apart.
		/// </summary>
		public override String ReflectedMethodName { get { return "HasTarget"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.HasTarget();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Health.HasTarget]"); ;}
    }

}
