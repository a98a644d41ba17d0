/*
 * Condition node that returns HeroAI.IsExecutingSkillInRange, the range-qualified form of the
 * executing-skill query.
 */
using System;
using React;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;

namespace React
{
    [ReactNode(true, null, path = "Hero/HeroAI/Condition/IsExecutingSkillInRange")]
	[Serializable()]
	public class Condition_HeroAI_IsExecutingSkillInRange : Condition<HeroAI>
	{
		public override String ReflectedMethodName { get { return "IsExecutingSkillInRange"; } }
		protected override bool ConditionCheck()
		{
			// How range is judged is decided by HeroAI, and this node adds no tolerance or
			// filtering of its own.
			return ReflectedObject.IsExecutingSkillInRange();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[HeroAI.IsExecutingSkillInRange]"); ;}
    }

}
