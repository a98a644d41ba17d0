/*
 * Condition node that forwards a name, a target value and a delta to Blackboard.NumberNear and
 * returns its result directly.
 */
using System;
using React;
using UnityEngine;

namespace React
{
    [ReactNode(true, null, path = "Memory/Blackboard/Condition/NumberNear")]
	[Serializable()]
	public class Condition_Blackboard_NumberNear : Condition<Blackboard>
	{
		[ReactVar(false)] public string v_name;
		[ReactVar(false)] public float value;
		/// <summary>
		/// The delta is passed as a third argument, and this node does not check its sign or size
		/// before the call.
		/// </summary>
		[ReactVar(false)] public float delta;

		public override String ReflectedMethodName { get { return "NumberNear"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.NumberNear(v_name, value, delta);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[Blackboard.NumberNear]"); ;}
    }

}
