/*
 * Condition node that hands a stored flag name to Variables.GetFlag on the reflected object and
 * uses the returned boolean as its result.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;



	[Serializable]
	[ReactNode(true, null, path = "Memory/Variables/Condition/GetFlag")]
	public class Condition_Variables_GetFlag : Condition<Variables>
	{
		/// <summary>
		/// Read on every check, so editing it changes which flag later checks look up.
		/// </summary>
		[ReactVar(false)]
		public string v_name;

		public override string ReflectedMethodName
		{
			get
			{
				return "GetFlag";
			}
		}

		protected override bool ConditionCheck()
		{
			return ReflectedObject.GetFlag(v_name);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Variables.GetFlag]");
		}
	}
}
