/*
 * Exposes PhysicalDamageOverTime.HasTarget() as a React condition node, forwarding the result from
 * the object in ReflectedObject.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Damaging/PhysicalDamageOverTime/If/HasTarget")]
	[System.Serializable]
	public class If_PhysicalDamageOverTime_HasTarget : IfBase<PhysicalDamageOverTime> {

		public override string ReflectedMethodName { get { return "HasTarget"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTarget();
		}
		
		public override string ToString ()
		{
			// Yields the base text plus " [PhysicalDamageOverTime.HasTarget]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "PhysicalDamageOverTime", "HasTarget");
		}
		
	}
}
