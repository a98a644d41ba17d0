/*
 * Condition node forwarding a stored variable name and string to Variables.StringEquals on the
 * reflected object and returning that call's boolean.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;



	[Serializable]
	[ReactNode(true, null, path = "Memory/Variables/Condition/StringEquals")]
	public class Condition_Variables_StringEquals : Condition<Variables>
	{
		[ReactVar(false)]
		public string v_name;
		/// <summary>
		/// Passed exactly as stored; a null or empty value reaches StringEquals untouched.
		/// </summary>
		[ReactVar(false)]
		public string value;

		public override string ReflectedMethodName
		{
			get
			{
				return "StringEquals";
			}
		}

		protected override bool ConditionCheck()
		{
			return ReflectedObject.StringEquals(v_name, value);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Variables.StringEquals]");
		}
	}
}
