/*
 * Function node that calls ResetClips on the reflected AnimationSet when executed, taking no
 * parameters.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;



	[Serializable]
	[ReactNode(true, null, path = "Animation/AnimationSet/Function/ResetClips")]
	public class Function_AnimationSet_ResetClips : Function<AnimationSet>
	{
		public override string ReflectedMethodName
		{
			get
			{
				return "ResetClips";
			}
		}

		/// <summary>
		/// A separate call from AnimationSet.Reset; this node invokes only ResetClips.
		/// </summary>
		protected override void ExecuteFunction()
		{
			ReflectedObject.ResetClips();
		}

		/// <summary>
		/// Fixed label, the same for every instance of this node.
		/// </summary>
		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AnimationSet.ResetClips]");
		}
	}
}
