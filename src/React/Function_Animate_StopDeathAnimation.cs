/*
 * Function node that calls StopDeathAnimation on the reflected Animate component when executed,
 * with no arguments.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using global::React.Animation;



	[Serializable]
	[ReactNode(true, null, path = "Animation/Animate/Function/StopDeathAnimation")]
	public class Function_Animate_StopDeathAnimation : Function<global::React.Animation.Animate>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "StopDeathAnimation";
			}
		}

		/// <summary>
		/// Each run repeats the call regardless of whether a death animation was started earlier.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.StopDeathAnimation();
		}

		/// <summary>
		/// Constant label joined to the base text.
		/// </summary>
		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Animate.StopDeathAnimation]");
		}
	}
}
