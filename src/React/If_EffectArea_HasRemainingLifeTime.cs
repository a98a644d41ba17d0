/*
 * Lets a React tree branch on EffectArea.HasRemainingLifeTime(). ConditionCheck calls it on the
 * EffectArea given as ReflectedObject and returns the result without change.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Skill/EffectArea/If/HasRemainingLifeTime")]
	[System.Serializable]
	public class If_EffectArea_HasRemainingLifeTime : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.EffectArea> {

		public override string ReflectedMethodName { get { return "HasRemainingLifeTime"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasRemainingLifeTime();
		}
		
		public override string ToString ()
		{
			// Produces the base text plus " [EffectArea.HasRemainingLifeTime]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "EffectArea", "HasRemainingLifeTime");
		}
		
	}
}
