/*
 * Condition node that asks a DamageOverTime whether it has a target and returns that answer
 * unchanged.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;

namespace React
{
    [ReactNode(true, null, path = "Damaging/DamageOverTime/Condition/HasTarget")]
	[Serializable()]
	public class Condition_DamageOverTime_HasTarget : Condition<DamageOverTime>
	{
		/// <summary>
		/// This is kept equal to the method actually invoked so the two names stay consistent.
		/// </summary>
		public override String ReflectedMethodName { get { return "HasTarget"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.HasTarget();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[DamageOverTime.HasTarget]"); ;}
    }

}
