/*
 * Condition node that compares a named Blackboard number with a serialized float through
 * NumberGreaterThan and returns the result.
 */
using System;
using React;
using UnityEngine;

namespace React
{
    [ReactNode(true, null, path = "Memory/Blackboard/Condition/NumberGreaterThan")]
	[Serializable()]
	public class Condition_Blackboard_NumberGreaterThan : Condition<Blackboard>
	{
		/// <summary>
		/// Both fields are read at check time, so the key and the bound can be edited without
		/// rebuilding the node.
		/// </summary>
		[ReactVar(false)] public string v_name;
		[ReactVar(false)] public float value;

		public override String ReflectedMethodName { get { return "NumberGreaterThan"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.NumberGreaterThan(v_name, value);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Blackboard.NumberGreaterThan]"); ;}
    }

}
