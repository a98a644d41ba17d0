/*
 * Wraps PhysicalDamageOverTime.HasTargetComponent() as a React condition. It is a separate node
 * from the HasTarget one and calls a different method on the same type.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Damaging/PhysicalDamageOverTime/If/HasTargetComponent")]
	[System.Serializable]
	public class If_PhysicalDamageOverTime_HasTargetComponent : IfBase<PhysicalDamageOverTime> {

		public override string ReflectedMethodName { get { return "HasTargetComponent"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTargetComponent();
		}
		
		public override string ToString ()
		{
			// Appends " [PhysicalDamageOverTime.HasTargetComponent]" to the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "PhysicalDamageOverTime", "HasTargetComponent");
		}
		
	}
}
