/*
 * Function node that passes its stored AnimationSetNames value to ApplySet on the reflected
 * AnimationSet when executed. The selected set is fixed per node instance.
 */
namespace React
{
	using System;
	using UnityEngine;
	using React;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;
	using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;



	[Serializable]
	[ReactNode(true, null, path = "Animation/AnimationSet/Function/ApplySet")]
	public class Function_AnimationSet_ApplySet : Function<AnimationSet>
	{
		/// <summary>
		/// Chosen per node and forwarded unchanged each run; the enum type comes from the animation
		/// helpers namespace.
		/// </summary>
		[ReactVar(false)]
		public AnimationSetNames animationSet;

		public override string ReflectedMethodName
		{
			get
			{
				return "ApplySet";
			}
		}

		protected override void ExecuteFunction()
		{
			ReflectedObject.ApplySet(animationSet);
		}

		/// <summary>
		/// The label omits the chosen set, so two ApplySet nodes print the same text.
		/// </summary>
		public override String ToString()
		{
			return base.ToString() + " " + string.Format("[AnimationSet.ApplySet]");
		}
	}
}
