/*
 * Condition node that returns EffectArea.HasRemainingLifeTime, so its outcome follows the area's
 * lifetime at each check.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [ReactNode(true, null, path = "Skill/EffectArea/Condition/HasRemainingLifeTime")]
	[Serializable()]
	public class Condition_EffectArea_HasRemainingLifeTime : Condition<EffectArea>
	{
		public override String ReflectedMethodName { get { return "HasRemainingLifeTime"; } }
		protected override bool ConditionCheck()
		{
			// It takes no arguments, so the node has nothing to configure and only its target
			// object matters.
			return ReflectedObject.HasRemainingLifeTime();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[EffectArea.HasRemainingLifeTime]"); ;}
    }

}
