/*
 * Condition node that sends a stored variable name and float to
 * Variables.NumberGreaterThanOrEqualTo on the reflected object, returning that boolean unchanged.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;



	[Serializable]
	[ReactNode(true, null, path = "Memory/Variables/Condition/NumberGreaterThanOrEqualTo")]
	public class Condition_Variables_NumberGreaterThanOrEqualTo : Condition<Variables>
	{
		[ReactVar(false)]
		public string v_name;
		[ReactVar(false)]
		public float value;

		public override string ReflectedMethodName
		{
			get
			{
				return "NumberGreaterThanOrEqualTo";
			}
		}

		/// <summary>
		/// Same name-then-value order as the sibling number conditions, so nodes can be swapped by
		/// changing only the class.
		/// </summary>
		protected override bool ConditionCheck()
		{
			return ReflectedObject.NumberGreaterThanOrEqualTo(v_name, value);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Variables.NumberGreaterThanOrEqualTo]");
		}
	}
}
