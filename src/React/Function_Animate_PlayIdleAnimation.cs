/*
 * Function node that calls PlayIdleAnimation on the reflected Animate component each time it runs,
 * with no arguments.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using global::React.Animation;



	[Serializable]
	[ReactNode(true, null, path = "Animation/Animate/Function/PlayIdleAnimation")]
	public class Function_Animate_PlayIdleAnimation : Function<global::React.Animation.Animate>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "PlayIdleAnimation";
			}
		}

		/// <summary>
		/// No node fields are involved, so the call is identical on every execution.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.PlayIdleAnimation();
		}

		/// <summary>
		/// Constant label joined to the base text.
		/// </summary>
		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Animate.PlayIdleAnimation]");
		}
	}
}
