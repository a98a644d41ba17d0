/*
 * Condition node that passes an integer level to Confidence.GreaterThan and returns the boolean it
 * gives back.
 */
using System;
using React;
using UnityEngine;

namespace React
{
    [ReactNode(true, null, path = "Memory/Confidence/Condition/GreaterThan")]
	[Serializable()]
	public class Condition_Confidence_GreaterThan : Condition<Confidence>
	{
		/// <summary>
		/// The level is an int, unlike the float thresholds used by the Health and Blackboard
		/// nodes.
		/// </summary>
		[ReactVar(false)] public int level;

		public override String ReflectedMethodName { get { return "GreaterThan"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.GreaterThan(level);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Confidence.GreaterThan]"); ;}
    }

}
