/*
 * Condition node for ColdSnap that returns HasTarget directly; it has no fields, so every check
 * depends only on the ColdSnap state.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.CoreLoop.Battle.React.Skill.Stacks;

namespace React
{
    [ReactNode(true, null, path = "Skills/Stacks/ColdSnap/Condition/HasTarget")]
	[Serializable()]
	public class Condition_ColdSnap_HasTarget : Condition<ColdSnap>
	{
		/// <summary>
		/// The method name reported here must match the call in ConditionCheck.
		/// </summary>
		public override String ReflectedMethodName { get { return "HasTarget"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.HasTarget();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[ColdSnap.HasTarget]"); ;}
    }

}
