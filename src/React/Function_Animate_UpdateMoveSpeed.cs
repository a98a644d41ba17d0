/*
 * Function node that calls UpdateMoveSpeed on the reflected Animate component when executed,
 * passing no arguments.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using global::React.Animation;



	[Serializable]
	[ReactNode(true, null, path = "Animation/Animate/Function/UpdateMoveSpeed")]
	public class Function_Animate_UpdateMoveSpeed : Function<global::React.Animation.Animate>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "UpdateMoveSpeed";
			}
		}

		/// <summary>
		/// Has no fields, so whatever speed is applied comes from Animate's own state at call time.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.UpdateMoveSpeed();
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[Animate.UpdateMoveSpeed]");
		}
	}
}
