/*
 * Condition node for DamageOverTime that calls HasTargetComponent rather than HasTarget and
 * returns its boolean as the outcome.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
    [ReactNode(true, null, path = "Damaging/DamageOverTime/Condition/HasTargetComponent")]
	[Serializable()]
	public class Condition_DamageOverTime_HasTargetComponent : Condition<DamageOverTime>
	{
		public override String ReflectedMethodName { get { return "HasTargetComponent"; } }
		protected override bool ConditionCheck()
		{
			// This is a separate call from HasTarget, so the two nodes can disagree whenever those
			// methods give different answers.
			return ReflectedObject.HasTargetComponent();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[DamageOverTime.HasTargetComponent]"); ;}
    }

}
