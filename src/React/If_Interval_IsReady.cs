/*
 * Exposes Interval.IsReady() as a React condition. The node keeps no timing state of its own and
 * returns what the Interval reports.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Skill/Interval/Interval/If/IsReady")]
	[System.Serializable]
	public class If_Interval_IsReady : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Interval> {

		public override string ReflectedMethodName { get { return "IsReady"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.IsReady();
		}
		
		public override string ToString ()
		{
			// Appends " [Interval.IsReady]" to the base text.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "Interval", "IsReady");
		}
		
	}
}
