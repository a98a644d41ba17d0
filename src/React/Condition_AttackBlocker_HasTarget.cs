/*
 * Condition node that asks the AttackBlocker whether it has a target and returns that answer
 * unchanged; it has no fields and adds no logic.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Passive;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
    [ReactNode(true, null, path = "Passive/AttackBlocker/Condition/HasTarget")]
	[Serializable()]
	public class Condition_AttackBlocker_HasTarget : Condition<AttackBlocker>
	{
		/// <summary>
		/// This string has to name the same method that ConditionCheck calls, which here is
		/// HasTarget in both places.
		/// </summary>
		public override String ReflectedMethodName { get { return "HasTarget"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.HasTarget();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[AttackBlocker.HasTarget]"); ;}
    }

}
