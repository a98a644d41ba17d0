/*
 * Turns Duration.IsOver() into a React condition node. ConditionCheck asks the Duration held in
 * ReflectedObject and returns that bool as is, with no caching between evaluations.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Skill/Duration/If/IsOver")]
	[System.Serializable]
	public class If_Duration_IsOver : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Duration> {

		public override string ReflectedMethodName { get { return "IsOver"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.IsOver();
		}
		
		public override string ToString ()
		{
			// Yields the base text followed by " [Duration.IsOver]".
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "Duration", "IsOver");
		}
		
	}
}
