/*
 * Turns Interval.HasTarget() into a React condition node, forwarding the answer of the Interval in
 * ReflectedObject unchanged on each evaluation.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Skill/Interval/Interval/If/HasTarget")]
	[System.Serializable]
	public class If_Interval_HasTarget : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Interval> {

		public override string ReflectedMethodName { get { return "HasTarget"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTarget();
		}
		
		public override string ToString ()
		{
			// Yields the base text plus " [Interval.HasTarget]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "Interval", "HasTarget");
		}
		
	}
}
