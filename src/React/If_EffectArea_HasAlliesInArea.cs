/*
 * Makes EffectArea.HasAlliesInArea(HeroTypes) usable as a React condition. It passes the node's
 * configured excludedHeroTypes on every check and returns the EffectArea's answer unchanged.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Skill/EffectArea/If/HasAlliesInArea")]
	[System.Serializable]
	public class If_EffectArea_HasAlliesInArea : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.EffectArea> {

		public override string ReflectedMethodName { get { return "HasAlliesInArea"; } }

		/// <summary>
		/// Each node instance keeps its own value, which is read anew on every ConditionCheck, so a
		/// change takes effect at the next evaluation.
		/// </summary>
		[ReactVar(false)]
		public HeroTypes excludedHeroTypes;
		
		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasAlliesInArea(excludedHeroTypes);
		}
		
		public override string ToString ()
		{
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "EffectArea", "HasAlliesInArea");
		}
		
	}
}
