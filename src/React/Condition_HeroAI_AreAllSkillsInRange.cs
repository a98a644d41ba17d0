/*
 * Condition node that returns HeroAI.AreAllSkillsInRange directly, with no fields and no added
 * logic.
 */
using System;
using React;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;

namespace React
{
    [ReactNode(true, null, path = "Hero/HeroAI/Condition/AreAllSkillsInRange")]
	[Serializable()]
	public class Condition_HeroAI_AreAllSkillsInRange : Condition<HeroAI>
	{
		public override String ReflectedMethodName { get { return "AreAllSkillsInRange"; } }
		protected override bool ConditionCheck()
		{
			// Which skills count and how range is measured are decided entirely inside HeroAI.
			return ReflectedObject.AreAllSkillsInRange();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[HeroAI.AreAllSkillsInRange]"); ;}
    }

}
