/*
 * Turns NormalAttack.HasTarget() into a React condition, returning the NormalAttack instance's
 * answer unchanged at each evaluation.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Damaging/NormalAttack/If/HasTarget")]
	[System.Serializable]
	public class If_NormalAttack_HasTarget : IfBase<NormalAttack> {

		public override string ReflectedMethodName { get { return "HasTarget"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTarget();
		}
		
		public override string ToString ()
		{
			// Appends " [NormalAttack.HasTarget]" to the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "NormalAttack", "HasTarget");
		}
		
	}
}
