/*
 * Function node that passes its stored bool to SetStunned on the reflected Animate component when
 * executed.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using global::React.Animation;



	[Serializable]
	[ReactNode(true, null, path = "Animation/Animate/Function/SetStunned")]
	public class Function_Animate_SetStunned : Function<global::React.Animation.Animate>
	{
		/// <summary>
		/// Sent unchanged on each run; a true node and a false node are needed to set and then
		/// clear the state.
		/// </summary>
		[ReactVar(false)]
		public bool isStunned;

		public override string ReflectedMethodName
		{
			get
			{
				return "SetStunned";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.SetStunned(isStunned);
		}

		/// <summary>
		/// Label is fixed and does not show the isStunned value.
		/// </summary>
		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Animate.SetStunned]");
		}
	}
}
