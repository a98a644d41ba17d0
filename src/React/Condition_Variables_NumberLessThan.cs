/*
 * Condition node forwarding a stored variable name and float threshold to Variables.NumberLessThan
 * on the reflected object and returning what it reports.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;



	[Serializable]
	[ReactNode(true, null, path = "Memory/Variables/Condition/NumberLessThan")]
	public class Condition_Variables_NumberLessThan : Condition<Variables>
	{
		[ReactVar(false)]
		public string v_name;
		[ReactVar(false)]
		public float value;

		public override string ReflectedMethodName
		{
			get
			{
				return "NumberLessThan";
			}
		}

		/// <summary>
		/// Fields are read at check time, not cached, so edits apply to the next evaluation.
		/// </summary>
		protected override bool ConditionCheck()
		{
			return ReflectedObject.NumberLessThan(v_name, value);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Variables.NumberLessThan]");
		}
	}
}
