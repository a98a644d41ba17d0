/*
 * Function node that calls PlayRunAnimation on the reflected Animate component when executed,
 * taking no parameters.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using global::React.Animation;



	[Serializable]
	[ReactNode(true, null, path = "Animation/Animate/Function/PlayRunAnimation")]
	public class Function_Animate_PlayRunAnimation : Function<global::React.Animation.Animate>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "PlayRunAnimation";
			}
		}

		/// <summary>
		/// Nothing is checked before the call; repeated executions simply call it again.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.PlayRunAnimation();
		}

		/// <summary>
		/// Constant label joined to the base text.
		/// </summary>
		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Animate.PlayRunAnimation]");
		}
	}
}
