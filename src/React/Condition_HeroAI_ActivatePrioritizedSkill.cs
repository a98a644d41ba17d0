/*
 * Condition node that calls HeroAI.ActivatePrioritizedSkill and uses the boolean it returns as the
 * condition outcome.
 */
using System;
using React;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;

namespace React
{
    [ReactNode(true, null, path = "Hero/HeroAI/Condition/ActivatePrioritizedSkill")]
	[Serializable()]
	public class Condition_HeroAI_ActivatePrioritizedSkill : Condition<HeroAI>
	{
		public override String ReflectedMethodName { get { return "ActivatePrioritizedSkill"; } }
		protected override bool ConditionCheck()
		{
			// The call is made on every evaluation, so anything it does to the HeroAI happens each
			// time the condition is checked.
			return ReflectedObject.ActivatePrioritizedSkill();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[HeroAI.ActivatePrioritizedSkill]"); ;}
    }

}
