/*
 * Condition node that returns HeroAI.IsAlive directly, holding no state of its own.
 */
using System;
using React;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;

namespace React
{
    [ReactNode(true, null, path = "Hero/HeroAI/Condition/IsAlive")]
	[Serializable()]
	public class Condition_HeroAI_IsAlive : Condition<HeroAI>
	{
		public override String ReflectedMethodName { get { return "IsAlive"; } }
		protected override bool ConditionCheck()
		{
			// This is queried on every evaluation, so a change between checks shows up at the next
			// one.
			return ReflectedObject.IsAlive();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[HeroAI.IsAlive]"); ;}
    }

}
