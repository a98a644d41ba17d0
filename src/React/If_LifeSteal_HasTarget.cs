/*
 * Wraps LifeSteal.HasTarget(), from the Passive skill namespace, as a React condition that returns
 * the LifeSteal object's answer.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Passive;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Skills/PassiveSkill/LifeSteal/If/HasTarget")]
	[System.Serializable]
	public class If_LifeSteal_HasTarget : IfBase<LifeSteal> {

		public override string ReflectedMethodName { get { return "HasTarget"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTarget();
		}
		
		public override string ToString ()
		{
			// The text is the base output plus " [LifeSteal.HasTarget]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "LifeSteal", "HasTarget");
		}
		
	}
}
