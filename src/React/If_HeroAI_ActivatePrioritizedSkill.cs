/*
 * Uses HeroAI.ActivatePrioritizedSkill() as a React condition, treating its bool return as the
 * node's outcome.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.AI;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/HeroAI/If/ActivatePrioritizedSkill")]
	[System.Serializable]
	public class If_HeroAI_ActivatePrioritizedSkill : IfBase<HeroAI> {

		public override string ReflectedMethodName { get { return "ActivatePrioritizedSkill"; } }

		/// <summary>
		/// The call is made on every evaluation, so any effect it has on the HeroAI happens each
		/// time the condition is tested, not only when it returns true.
		/// </summary>
		protected override bool ConditionCheck()
		{	
			return ReflectedObject.ActivatePrioritizedSkill();
		}
		
		public override string ToString ()
		{
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "HeroAI", "ActivatePrioritizedSkill");
		}
		
	}
}
