/*
 * Condition node that asks the HeroAI whether it has a target and returns the answer unchanged.
 */
using System;
using React;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;

namespace React
{
    [ReactNode(true, null, path = "Hero/HeroAI/Condition/HasTarget")]
	[Serializable()]
	public class Condition_HeroAI_HasTarget : Condition<HeroAI>
	{
		public override String ReflectedMethodName { get { return "HasTarget"; } }
		protected override bool ConditionCheck()
		{
			// No arguments are passed, so the result reflects only the HeroAI's current state.
			return ReflectedObject.HasTarget();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[HeroAI.HasTarget]"); ;}
    }

}
