/*
 * Condition node that passes a serialized name and float to Blackboard.NumberEquals and returns
 * the comparison result unchanged.
 */
using System;
using React;
using UnityEngine;

namespace React
{
    [ReactNode(true, null, path = "Memory/Blackboard/Condition/NumberEquals")]
	[Serializable()]
	public class Condition_Blackboard_NumberEquals : Condition<Blackboard>
	{
		[ReactVar(false)] public string v_name;
		/// <summary>
		/// The float is passed as it is, so how exactly it must match is decided by NumberEquals
		/// and not by this node.
		/// </summary>
		[ReactVar(false)] public float value;

		public override String ReflectedMethodName { get { return "NumberEquals"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.NumberEquals(v_name, value);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Blackboard.NumberEquals]"); ;}
    }

}
