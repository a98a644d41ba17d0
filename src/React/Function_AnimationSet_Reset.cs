/*
 * Function node that calls Reset on the reflected AnimationSet each time it is executed, with no
 * arguments.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;



	[Serializable]
	[ReactNode(true, null, path = "Animation/AnimationSet/Function/Reset")]
	public class Function_AnimationSet_Reset : Function<AnimationSet>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "Reset";
			}
		}

		/// <summary>
		/// Argument-free and unconditional, so repeated runs repeat the same call.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.Reset();
		}

		/// <summary>
		/// Constant label joined to the base text.
		/// </summary>
		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AnimationSet.Reset]");
		}
	}
}
