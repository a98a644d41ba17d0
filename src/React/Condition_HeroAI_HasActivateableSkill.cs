/*
 * Condition node that returns HeroAI.HasActivateableSkill, a query with no arguments that is
 * answered fresh at each check.
 */
using System;
using React;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;

namespace React
{
    [ReactNode(true, null, path = "Hero/HeroAI/Condition/HasActivateableSkill")]
	[Serializable()]
	public class Condition_HeroAI_HasActivateableSkill : Condition<HeroAI>
	{
		/// <summary>
		/// This must match the HasActivateableSkill call, spelling included, used in
		/// ConditionCheck.
		/// </summary>
		public override String ReflectedMethodName { get { return "HasActivateableSkill"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.HasActivateableSkill();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[HeroAI.HasActivateableSkill]"); ;}
    }

}
