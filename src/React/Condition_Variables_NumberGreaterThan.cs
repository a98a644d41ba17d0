/*
 * Condition node that passes a stored variable name and float threshold to
 * Variables.NumberGreaterThan on the reflected object and returns its answer.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;



	[Serializable]
	[ReactNode(true, null, path = "Memory/Variables/Condition/NumberGreaterThan")]
	public class Condition_Variables_NumberGreaterThan : Condition<Variables>
	{
		[ReactVar(false)]
		public string v_name;
		[ReactVar(false)]
		public float value;

		public override string ReflectedMethodName
		{
			get
			{
				return "NumberGreaterThan";
			}
		}

		/// <summary>
		/// Argument order is name then value, matching the field order; no check is made here on
		/// either field before the call.
		/// </summary>
		protected override bool ConditionCheck()
		{
			return ReflectedObject.NumberGreaterThan(v_name, value);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Variables.NumberGreaterThan]");
		}
	}
}
