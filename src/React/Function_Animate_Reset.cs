/*
 * Function node that calls Reset on the reflected Animate component when executed; it takes no
 * fields.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using global::React.Animation;



	[Serializable]
	[ReactNode(true, null, path = "Animation/Animate/Function/Reset")]
	public class Function_Animate_Reset : Function<global::React.Animation.Animate>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "Reset";
			}
		}

		/// <summary>
		/// Makes the same argument-free call each run; what Reset restores is decided by Animate.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Animate.Reset]");
		}
	}
}
