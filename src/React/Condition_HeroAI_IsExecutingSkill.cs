/*
 * Condition node that returns HeroAI.IsExecutingSkill, reporting whether a skill is in progress at
 * the moment of the check.
 */
using System;
using React;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;

namespace React
{
    [ReactNode(true, null, path = "Hero/HeroAI/Condition/IsExecutingSkill")]
	[Serializable()]
	public class Condition_HeroAI_IsExecutingSkill : Condition<HeroAI>
	{
		public override String ReflectedMethodName { get { return "IsExecutingSkill"; } }
		protected override bool ConditionCheck()
		{
			// This is a separate call from IsExecutingSkillInRange, so the two nodes can give
			// different results.
			return ReflectedObject.IsExecutingSkill();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[HeroAI.IsExecutingSkill]"); ;}
    }

}
