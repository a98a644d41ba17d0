/*
 * Function node that calls StopAllAnimations on the reflected Animate component each time it is
 * executed, passing nothing.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using global::React.Animation;



	[Serializable]
	[ReactNode(true, null, path = "Animation/Animate/Function/StopAllAnimations")]
	public class Function_Animate_StopAllAnimations : Function<global::React.Animation.Animate>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "StopAllAnimations";
			}
		}

		/// <summary>
		/// No fields or preconditions are checked; the call is made on every run.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.StopAllAnimations();
		}

		/// <summary>
		/// Constant label joined to the base text.
		/// </summary>
		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Animate.StopAllAnimations]");
		}
	}
}
