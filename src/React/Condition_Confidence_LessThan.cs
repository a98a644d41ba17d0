/*
 * Condition node that returns Confidence.LessThan for a serialized integer level, with no logic of
 * its own.
 */
using System;
using React;
using UnityEngine;

namespace React
{
    [ReactNode(true, null, path = "Memory/Confidence/Condition/LessThan")]
	[Serializable()]
	public class Condition_Confidence_LessThan : Condition<Confidence>
	{
		[ReactVar(false)] public int level;

		public override String ReflectedMethodName { get { return "LessThan"; } }
		protected override bool ConditionCheck()
		{
			// The level is read again on each evaluation, so inspector changes apply at the next
			// check.
			return ReflectedObject.LessThan(level);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Confidence.LessThan]"); ;}
    }

}
