/*
 * Condition node that passes a stored variable name and float to Variables.NumberLessThanOrEqualTo
 * on the reflected object and returns its boolean result.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;



	[Serializable]
	[ReactNode(true, null, path = "Memory/Variables/Condition/NumberLessThanOrEqualTo")]
	public class Condition_Variables_NumberLessThanOrEqualTo : Condition<Variables>
	{
		[ReactVar(false)]
		public string v_name;
		[ReactVar(false)]
		public float value;

		public override string ReflectedMethodName
		{
			get
			{
				return "NumberLessThanOrEqualTo";
			}
		}

		/// <summary>
		/// Name goes first, value second; no comparison logic is done here, it all sits in the
		/// Variables method.
		/// </summary>
		protected override bool ConditionCheck()
		{
			return ReflectedObject.NumberLessThanOrEqualTo(v_name, value);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Variables.NumberLessThanOrEqualTo]");
		}
	}
}
