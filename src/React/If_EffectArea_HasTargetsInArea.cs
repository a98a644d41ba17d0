/*
 * Wraps EffectArea.HasTargetsInArea() as a React condition. Unlike the HasAlliesInArea node, it
 * takes no configured filter and passes no arguments, and it returns whatever the EffectArea
 * reports.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Skill/EffectArea/If/HasTargetsInArea")]
	[System.Serializable]
	public class If_EffectArea_HasTargetsInArea : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.EffectArea> {

		public override string ReflectedMethodName { get { return "HasTargetsInArea"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTargetsInArea();
		}
		
		public override string ToString ()
		{
			// Appends " [EffectArea.HasTargetsInArea]" to the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "EffectArea", "HasTargetsInArea");
		}
		
	}
}
