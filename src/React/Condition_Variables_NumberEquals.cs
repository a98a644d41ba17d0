/*
 * Condition node that forwards a stored variable name and float to Variables.NumberEquals on the
 * reflected object and returns that call's result.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;



	[Serializable]
	[ReactNode(true, null, path = "Memory/Variables/Condition/NumberEquals")]
	public class Condition_Variables_NumberEquals : Condition<Variables>
	{
		[ReactVar(false)]
		public string v_name;
		[ReactVar(false)]
		public float value;

		public override string ReflectedMethodName
		{
			get
			{
				return "NumberEquals";
			}
		}

		/// <summary>
		/// Both fields go in as stored, name first then value; the comparison itself lives in
		/// Variables.
		/// </summary>
		protected override bool ConditionCheck()
		{
			return ReflectedObject.NumberEquals(v_name, value);
		}

		public override String ToString()
		{
			// Constant label appended to the base text.
			return base.ToString() + " " + string.Format("[Variables.NumberEquals]");
		}
	}
}
