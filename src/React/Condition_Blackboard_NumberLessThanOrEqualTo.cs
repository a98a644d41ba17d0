/*
 * Condition node that asks the Blackboard whether a named number is less than or equal to a
 * serialized float and returns that answer.
 */
using System;
using React;
using UnityEngine;

namespace React
{
    [ReactNode(true, null, path = "Memory/Blackboard/Condition/NumberLessThanOrEqualTo")]
	[Serializable()]
	public class Condition_Blackboard_NumberLessThanOrEqualTo : Condition<Blackboard>
	{
		[ReactVar(false)] public string v_name;
		[ReactVar(false)] public float value;

		public override String ReflectedMethodName { get { return "NumberLessThanOrEqualTo"; } }
		protected override bool ConditionCheck()
		{
			// This is the inclusive form, so a stored value equal to the bound is compared as
			// equal instead of being excluded the way the strict less-than node excludes it.
			return ReflectedObject.NumberLessThanOrEqualTo(v_name, value);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Blackboard.NumberLessThanOrEqualTo]"); ;}
    }

}
