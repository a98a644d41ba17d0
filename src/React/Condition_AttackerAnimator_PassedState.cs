/*
 * Condition node that asks the AttackerAnimator whether its serialized attack state has been
 * passed, returning that call's boolean without change.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [ReactNode(true, null, path = "Animation/AttackerAnimator/Condition/PassedState")]
	[Serializable()]
	public class Condition_AttackerAnimator_PassedState : Condition<AttackerAnimator>
	{
		/// <summary>
		/// Holds an AttackAnimationStates value, not a HeroAnimationStates value, so it takes the
		/// animator's attack state set.
		/// </summary>
		[ReactVar(false)] public AttackAnimationStates state;

		public override String ReflectedMethodName { get { return "PassedState"; } }
		protected override bool ConditionCheck()
		{
			// The current field value is passed on each evaluation, so edits to state take effect
			// at the next check.
			return ReflectedObject.PassedState(state);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[AttackerAnimator.PassedState]"); ;}
    }

}
