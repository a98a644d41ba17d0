/*
 * Condition node that returns Health.IsInvincible directly and holds no fields of its own.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.HeroAttributeModifiers;

namespace React
{
    [ReactNode(true, null, path = "Hero/Attribute Modifiers/Health/Condition/IsInvincible")]
	[Serializable()]
	public class Condition_Health_IsInvincible : Condition<Health>
	{
		public override String ReflectedMethodName { get { return "IsInvincible"; } }
		protected override bool ConditionCheck()
		{
			// The result is not cached, so an invincibility that starts or ends between checks
			// shows up at the next evaluation.
			return ReflectedObject.IsInvincible();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Health.IsInvincible]"); ;}
    }

}
