/*
 * Exposes Duration.IsRunning() to React trees as a condition; each evaluation calls IsRunning on
 * ReflectedObject afresh and passes the result straight through.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Skill/Duration/If/IsRunning")]
	[System.Serializable]
	public class If_Duration_IsRunning : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill.Duration> {

		public override string ReflectedMethodName { get { return "IsRunning"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.IsRunning();
		}
		
		public override string ToString ()
		{
			// Result is base.ToString() plus " [Duration.IsRunning]", which tells this node apart
			// from the IsOver one.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "Duration", "IsRunning");
		}
		
	}
}
