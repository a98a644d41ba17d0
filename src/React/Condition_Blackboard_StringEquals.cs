/*
 * Condition node that compares a named Blackboard string with a serialized string through
 * StringEquals and returns the result.
 */
using System;
using React;
using UnityEngine;

namespace React
{
    [ReactNode(true, null, path = "Memory/Blackboard/Condition/StringEquals")]
	[Serializable()]
	public class Condition_Blackboard_StringEquals : Condition<Blackboard>
	{
		[ReactVar(false)] public string v_name;
		/// <summary>
		/// This is passed as is, so whether comparison ignores case or how it treats null is
		/// decided by StringEquals.
		/// </summary>
		[ReactVar(false)] public string value;

		public override String ReflectedMethodName { get { return "StringEquals"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.StringEquals(v_name, value);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Blackboard.StringEquals]"); ;}
    }

}
