/*
 * React condition node that forwards EffectArea.HasTarget(); it holds no fields of its own, so
 * each evaluation depends only on the current ReflectedObject.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Skill/EffectArea/If/HasTarget")]
	[System.Serializable]
	public class If_EffectArea_HasTarget : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.EffectArea> {

		public override string ReflectedMethodName { get { return "HasTarget"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTarget();
		}
		
		public override string ToString ()
		{
			// The suffix is " [EffectArea.HasTarget]" after the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "EffectArea", "HasTarget");
		}
		
	}
}
