/*
 * React condition node forwarding HeroAI.AreAllSkillsInRange(), which ConditionCheck calls on
 * ReflectedObject and returns as is.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/HeroAI/If/AreAllSkillsInRange")]
	[System.Serializable]
	public class If_HeroAI_AreAllSkillsInRange : IfBase<HeroAI> {

		public override string ReflectedMethodName { get { return "AreAllSkillsInRange"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.AreAllSkillsInRange();
		}
		
		public override string ToString ()
		{
			// Appends " [HeroAI.AreAllSkillsInRange]" to the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "HeroAI", "AreAllSkillsInRange");
		}
		
	}
}
