/*
 * Condition node that asks an EffectArea whether it has a target and returns that answer, holding
 * no state of its own.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [ReactNode(true, null, path = "Skill/EffectArea/Condition/HasTarget")]
	[Serializable()]
	public class Condition_EffectArea_HasTarget : Condition<EffectArea>
	{
		public override String ReflectedMethodName { get { return "HasTarget"; } }
		protected override bool ConditionCheck()
		{
			// This call is separate from the HasTargetsInArea and IsTargetInArea calls used by the
			// other EffectArea nodes.
			return ReflectedObject.HasTarget();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[EffectArea.HasTarget]"); ;}
    }

}
