/*
 * Condition node that hands a variable name, target value and delta to Variables.NumberNear on the
 * reflected object and returns its result.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;



	[Serializable]
	[ReactNode(true, null, path = "Memory/Variables/Condition/NumberNear")]
	public class Condition_Variables_NumberNear : Condition<Variables>
	{
		[ReactVar(false)]
		public string v_name;
		[ReactVar(false)]
		public float value;
		/// <summary>
		/// Tolerance passed as the third argument; how it bounds the match is decided inside
		/// NumberNear.
		/// </summary>
		[ReactVar(false)]
		public float delta;

		public override string ReflectedMethodName
		{
			get
			{
				return "NumberNear";
			}
		}

		protected override bool ConditionCheck()
		{
			return ReflectedObject.NumberNear(v_name, value, delta);
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Variables.NumberNear]");
		}
	}
}
