/*
 * Wraps DamageReflect.HasTarget() as a serializable React condition node; the base class supplies
 * the DamageReflect instance as ReflectedObject, and ConditionCheck passes its answer back
 * unchanged.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Damaging;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Damaging/DamageReflect/If/HasTarget")]
	[System.Serializable]
	public class If_DamageReflect_HasTarget : IfBase<DamageReflect> {

		public override string ReflectedMethodName { get { return "HasTarget"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTarget();
		}
		
		public override string ToString ()
		{
			// Appends " [DamageReflect.HasTarget]" to the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "DamageReflect", "HasTarget");
		}
		
	}
}
