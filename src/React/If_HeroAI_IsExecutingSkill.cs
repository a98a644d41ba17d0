/*
 * React condition that forwards HeroAI.IsExecutingSkill(), called on ReflectedObject at every
 * evaluation, with the result returned unchanged.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/HeroAI/If/IsExecutingSkill")]
	[System.Serializable]
	public class If_HeroAI_IsExecutingSkill : IfBase<HeroAI> {

		public override string ReflectedMethodName { get { return "IsExecutingSkill"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.IsExecutingSkill();
		}
		
		public override string ToString ()
		{
			// Appends " [HeroAI.IsExecutingSkill]" to the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "HeroAI", "IsExecutingSkill");
		}
		
	}
}
