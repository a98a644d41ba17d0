/*
 * Condition node that returns Duration.IsOver directly, with the Duration object alone deciding
 * the timing.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [ReactNode(true, null, path = "Skill/Duration/Condition/IsOver")]
	[Serializable()]
	public class Condition_Duration_IsOver : Condition<Duration>
	{
		/// <summary>
		/// The name given must match the IsOver call below.
		/// </summary>
		public override String ReflectedMethodName { get { return "IsOver"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.IsOver();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Duration.IsOver]"); ;}
    }

}
