/*
 * Function node that calls Reset on the reflected AnimatorEventListener each time it is executed,
 * with no arguments.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;



	[Serializable]
	[ReactNode(true, null, path = "Animation/AnimatorEventListener/Function/Reset")]
	public class Function_AnimatorEventListener_Reset : Function<AnimatorEventListener>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "Reset";
			}
		}

		/// <summary>
		/// No fields feed the call, so every run is identical; what gets cleared is up to the
		/// listener.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}

		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AnimatorEventListener.Reset]");
		}
	}
}
