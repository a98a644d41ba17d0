/*
 * Condition node that returns EffectArea.HasTargetsInArea, the plural area query, rather than the
 * single-target checks.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [ReactNode(true, null, path = "Skill/EffectArea/Condition/HasTargetsInArea")]
	[Serializable()]
	public class Condition_EffectArea_HasTargetsInArea : Condition<EffectArea>
	{
		public override String ReflectedMethodName { get { return "HasTargetsInArea"; } }
		protected override bool ConditionCheck()
		{
			// No filter is passed here, unlike the allies node, which sends an excluded types
			// value.
			return ReflectedObject.HasTargetsInArea();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[EffectArea.HasTargetsInArea]"); ;}
    }

}
