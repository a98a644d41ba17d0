/*
 * Exposes HeroAI.IsExecutingSkillInRange() as a React condition node; it takes no parameters and
 * returns the HeroAI's bool directly.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/HeroAI/If/IsExecutingSkillInRange")]
	[System.Serializable]
	public class If_HeroAI_IsExecutingSkillInRange : IfBase<HeroAI> {

		public override string ReflectedMethodName { get { return "IsExecutingSkillInRange"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.IsExecutingSkillInRange();
		}
		
		public override string ToString ()
		{
			// Yields the base text plus " [HeroAI.IsExecutingSkillInRange]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "HeroAI", "IsExecutingSkillInRange");
		}
		
	}
}
