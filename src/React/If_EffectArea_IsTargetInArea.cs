/*
 * Condition node over EffectArea.IsTargetInArea(): each check calls it on ReflectedObject with no
 * arguments and returns its bool directly.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Skill/EffectArea/If/IsTargetInArea")]
	[System.Serializable]
	public class If_EffectArea_IsTargetInArea : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.EffectArea> {

		public override string ReflectedMethodName { get { return "IsTargetInArea"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.IsTargetInArea();
		}
		
		public override string ToString ()
		{
			// Gives the base text plus " [EffectArea.IsTargetInArea]", naming the type and the
			// method this node calls.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "EffectArea", "IsTargetInArea");
		}
		
	}
}
