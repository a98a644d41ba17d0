/*
 * Condition node that asks a hero EventReceiver whether it has a target and returns that answer
 * unchanged.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events;

namespace React
{
    [ReactNode(true, null, path = "Hero/Events/EventReceiver/Condition/HasTarget")]
	[Serializable()]
	public class Condition_EventReceiver_HasTarget : Condition<EventReceiver>
	{
		/// <summary>
		/// This must match the method called in ConditionCheck, or the reported name will not
		/// describe the call that is made.
		/// </summary>
		public override String ReflectedMethodName { get { return "HasTarget"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.HasTarget();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[EventReceiver.HasTarget]"); ;}
    }

}
