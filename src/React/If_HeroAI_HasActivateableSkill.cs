/*
 * Exposes HeroAI.HasActivateableSkill() to React trees as a condition, returning the HeroAI's
 * answer on each evaluation without storing it.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/HeroAI/If/HasActivateableSkill")]
	[System.Serializable]
	public class If_HeroAI_HasActivateableSkill : IfBase<HeroAI> {

		public override string ReflectedMethodName { get { return "HasActivateableSkill"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasActivateableSkill();
		}
		
		public override string ToString ()
		{
			// Yields the base text plus " [HeroAI.HasActivateableSkill]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "HeroAI", "HasActivateableSkill");
		}
		
	}
}
