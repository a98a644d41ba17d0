/*
 * React condition that forwards Heal.HasTarget() from the Damaging namespace, returning the Heal
 * object's answer on each evaluation.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Damaging/Heal/If/HasTarget")]
	[System.Serializable]
	public class If_Heal_HasTarget : IfBase<Heal> {

		public override string ReflectedMethodName { get { return "HasTarget"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTarget();
		}
		
		public override string ToString ()
		{
			// Yields the base text plus " [Heal.HasTarget]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "Heal", "HasTarget");
		}
		
	}
}
