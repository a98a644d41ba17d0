/*
 * Condition node that forwards to AttackerAnimator.HasTarget and returns its boolean as the
 * outcome; nothing is cached, so each check queries the animator again.
 */
using System;
using React;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill;

namespace React
{
    [ReactNode(true, null, path = "Animation/AttackerAnimator/Condition/HasTarget")]
	[Serializable()]
	public class Condition_AttackerAnimator_HasTarget : Condition<AttackerAnimator>
	{

		public override String ReflectedMethodName { get { return "HasTarget"; } }
		protected override bool ConditionCheck()
		{
			// With no arguments, the result depends only on the animator's current state at call
			// time.
			return ReflectedObject.HasTarget();
		}
        public override String ToString() { return base.ToString() + " " + String.Format("[AttackerAnimator.HasTarget]"); ;}
    }

}
