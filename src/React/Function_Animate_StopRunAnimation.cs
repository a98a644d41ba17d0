/*
 * Function node that calls StopRunAnimation on the reflected Animate component each time it is
 * executed.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using global::React.Animation;



	[Serializable]
	[ReactNode(true, null, path = "Animation/Animate/Function/StopRunAnimation")]
	public class Function_Animate_StopRunAnimation : Function<global::React.Animation.Animate>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "StopRunAnimation";
			}
		}

		/// <summary>
		/// No arguments and no checks; the call is identical on every run.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.StopRunAnimation();
		}

		/// <summary>
		/// Fixed label, the same for every instance of this node.
		/// </summary>
		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Animate.StopRunAnimation]");
		}
	}
}
