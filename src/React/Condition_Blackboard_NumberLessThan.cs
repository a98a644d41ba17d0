/*
 * Condition node that returns Blackboard.NumberLessThan for a serialized variable name and float
 * bound, with no extra logic.
 */
using System;
using React;
using UnityEngine;

namespace React
{
    [ReactNode(true, null, path = "Memory/Blackboard/Condition/NumberLessThan")]
	[Serializable()]
	public class Condition_Blackboard_NumberLessThan : Condition<Blackboard>
	{
		[ReactVar(false)] public string v_name;
		/// <summary>
		/// The bound is a float, so whole-number thresholds are passed in float form, for example 3
		/// becomes 3.0.
		/// </summary>
		[ReactVar(false)] public float value;

		public override String ReflectedMethodName { get { return "NumberLessThan"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.NumberLessThan(v_name, value);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Blackboard.NumberLessThan]"); ;}
    }

}
