/*
 * Function node registered under the path and name Stop for the Animate target, with a ToString
 * that tags it as Animate.Stop.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using global::React.Animation;



	[Serializable]
	[ReactNode(true, null, path = "Animation/Animate/Function/Stop")]
	public class Function_Animate_Stop : Function<global::React.Animation.Animate>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "Stop";
			}
		}

		protected override void ExecuteFunction()
		{
		}

		/// <summary>
		/// Fixed label appended to the base description; it carries no state from the node.
		/// </summary>
		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Animate.Stop]");
		}
	}
}
