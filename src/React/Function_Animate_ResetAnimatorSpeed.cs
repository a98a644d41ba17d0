/*
 * Function node that calls ResetAnimatorSpeed on the reflected Animate component each time it is
 * executed, with no arguments.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using global::React.Animation;



	[Serializable]
	[ReactNode(true, null, path = "Animation/Animate/Function/ResetAnimatorSpeed")]
	public class Function_Animate_ResetAnimatorSpeed : Function<global::React.Animation.Animate>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "ResetAnimatorSpeed";
			}
		}

		/// <summary>
		/// Holds no fields, so every execution makes the identical call.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.ResetAnimatorSpeed();
		}

		/// <summary>
		/// Constant label joined to the base text.
		/// </summary>
		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Animate.ResetAnimatorSpeed]");
		}
	}
}
