/*
 * Condition node that returns Duration.IsRunning directly, as a separate query from the IsOver
 * node.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [ReactNode(true, null, path = "Skill/Duration/Condition/IsRunning")]
	[Serializable()]
	public class Condition_Duration_IsRunning : Condition<Duration>
	{
		public override String ReflectedMethodName { get { return "IsRunning"; } }
		protected override bool ConditionCheck()
		{
			// This node does not treat IsRunning as the negation of IsOver; each is a call of its
			// own.
			return ReflectedObject.IsRunning();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Duration.IsRunning]"); ;}
    }

}
