/*
 * Condition node that passes its serialized state to the AnimatorEventListener's IsInState call
 * and returns that call's boolean result unchanged as the condition outcome.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [ReactNode(true, null, path = "Animation/AnimatorEventListener/Condition/IsInState")]
	[Serializable()]
	public class Condition_AnimatorEventListener_IsInState : Condition<AnimatorEventListener>
	{
		/// <summary>
		/// Unity saves this public field with the node because the class is Serializable, and it is
		/// read again on every check.
		/// </summary>
		[ReactVar(false)] public HeroAnimationStates state;

		public override String ReflectedMethodName { get { return "IsInState"; } }
		protected override bool ConditionCheck()
		{
			return ReflectedObject.IsInState(state);
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[AnimatorEventListener.IsInState]"); ;}
    }

}
