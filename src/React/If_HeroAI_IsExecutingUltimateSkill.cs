/*
 * Wraps HeroAI.IsExecutingUltimateSkill() as a serializable React condition, returning what the
 * HeroAI in ReflectedObject reports on each check.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/HeroAI/If/IsExecutingUltimateSkill")]
	[System.Serializable]
	public class If_HeroAI_IsExecutingUltimateSkill : IfBase<HeroAI> {

		public override string ReflectedMethodName { get { return "IsExecutingUltimateSkill"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.IsExecutingUltimateSkill();
		}
		
		public override string ToString ()
		{
			// Appends " [HeroAI.IsExecutingUltimateSkill]" to the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "HeroAI", "IsExecutingUltimateSkill");
		}
		
	}
}
