/*
 * Condition node that returns EffectArea.IsTargetInArea directly, as a query about one target's
 * position relative to the area.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [ReactNode(true, null, path = "Skill/EffectArea/Condition/IsTargetInArea")]
	[Serializable()]
	public class Condition_EffectArea_IsTargetInArea : Condition<EffectArea>
	{
		public override String ReflectedMethodName { get { return "IsTargetInArea"; } }
		protected override bool ConditionCheck()
		{
			// It takes no arguments, so which target is tested depends on the EffectArea's own
			// state.
			return ReflectedObject.IsTargetInArea();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[EffectArea.IsTargetInArea]"); ;}
    }

}
