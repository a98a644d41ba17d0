/*
 * Turns EventReceiver.HasTarget() into a serializable React condition node whose ConditionCheck
 * reports exactly what the EventReceiver held as ReflectedObject returns.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events;
using React;
using UnityEngine;

namespace React {
	[React.ReactNode(true, null, path = "Hero/Events/EventReceiver/If/HasTarget")]
	[System.Serializable]
	public class If_EventReceiver_HasTarget : IfBase<ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero.Events.EventReceiver>
	{
		public override string ReflectedMethodName { get { return "HasTarget"; } }

		protected override bool ConditionCheck()
		{	
			return ReflectedObject.HasTarget();
		}
		
		public override string ToString ()
		{
			// Appends " [EventReceiver.HasTarget]" to the base description.
			return base.ToString () + " " + String.Format ("[{0}.{1}]", "EventReceiver", "HasTarget");
		}
		
	}
}
