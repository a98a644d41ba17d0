/*
 * Function node that invokes PlayDeathAnimation on the reflected Animate component when executed,
 * passing no arguments.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using global::React.Animation;



	[Serializable]
	[ReactNode(true, null, path = "Animation/Animate/Function/PlayDeathAnimation")]
	public class Function_Animate_PlayDeathAnimation : Function<global::React.Animation.Animate>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "PlayDeathAnimation";
			}
		}

		/// <summary>
		/// Every execution repeats the call; the node keeps no record of earlier plays.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.PlayDeathAnimation();
		}

		/// <summary>
		/// Fixed label appended to the base description.
		/// </summary>
		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Animate.PlayDeathAnimation]");
		}
	}
}
