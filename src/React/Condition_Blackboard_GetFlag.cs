/*
 * Condition node that reads a flag from the Blackboard by its serialized name and returns that
 * value as the outcome.
 */
using System;
using React;
using UnityEngine;

namespace React
{
    [ReactNode(true, null, path = "Memory/Blackboard/Condition/GetFlag")]
	[Serializable()]
	public class Condition_Blackboard_GetFlag : Condition<Blackboard>
	{
		/// <summary>
		/// The node does no checks of its own for a null or empty name, so Blackboard.GetFlag
		/// decides the result in those cases.
		/// </summary>
		[ReactVar(false)] public string v_name;

		public override String ReflectedMethodName { get { return "GetFlag"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.GetFlag(v_name);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Blackboard.GetFlag]"); ;}
    }

}
