/*
 * Reports an Animator state's lifecycle to the AnimatorEventDispatcher component on the same
 * GameObject, tagged with this behaviour's State. OnStateEnter resets AnimationStatus to
 * NotStarted and sends StateEntered. The first OnStateUpdate moves it to Running and sends
 * AnimationStarted. A later update at or past the end threshold, or OnStateExit while still
 * Running, moves it to Finished and sends AnimationFinished, so that event goes out at most once
 * per entry. OnStateExit always ends with StateLeft.
 */
using System;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using UnityEngine;
using UnityEngine.Experimental.Director;
using Object = System.Object;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.StateMachineBehaviours
{
	public class StateEventDispatcher : StateMachineBehaviour
	{
		/// <summary>
		/// Fraction of the clip after which it counts as finished, so AnimationFinished can fire
		/// before the state is actually left.
		/// </summary>
		private const float normalizedAnimationEnd = 0.95f;

		public float NormalizedTime { get; private set; }

		public HeroAnimationStates State;
		public AnimationClipStatus AnimationStatus { get; private set; }

		


		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, AnimatorControllerPlayable controller)
		{
			AnimationStatus = AnimationClipStatus.NotStarted;
			DispatchEvent(animator, AnimatorEventTypes.StateEntered);
			base.OnStateEnter(animator, stateInfo, layerIndex, controller);
		}

		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, AnimatorControllerPlayable controller)
		{
			// Sends AnimationFinished here only when updates never reached the threshold, for
			// example a state left early at 0.5.
			if (AnimationStatus == AnimationClipStatus.Running)
			{
				AnimationStatus = AnimationClipStatus.Finished;
				DispatchEvent(animator, AnimatorEventTypes.AnimationFinished);
			}

			DispatchEvent(animator, AnimatorEventTypes.StateLeft);
			base.OnStateExit(animator, stateInfo, layerIndex, controller);
		}

		public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex, AnimatorControllerPlayable controller)
		{
			// Keeps only the fractional part of the current loop: a normalizedTime of 2.3 gives
			// 2.3 - 2 = 0.3.
			NormalizedTime = (float)(stateInfo.normalizedTime - Math.Truncate(stateInfo.normalizedTime));

			base.OnStateUpdate(animator, stateInfo, layerIndex, controller);

			if (AnimationStatus == AnimationClipStatus.NotStarted)
			{
				AnimationStatus = AnimationClipStatus.Running;
				DispatchEvent(animator, AnimatorEventTypes.AnimationStarted);
			}
			else if (AnimationStatus == AnimationClipStatus.Running && stateInfo.normalizedTime >= normalizedAnimationEnd)
			{
				// The test uses the raw normalizedTime rather than NormalizedTime, so both 0.96
				// and a looped 1.2 finish the clip.
				AnimationStatus = AnimationClipStatus.Finished;
				DispatchEvent(animator, AnimatorEventTypes.AnimationFinished);
			}
		}

		private void DispatchEvent(Animator animator, AnimatorEventTypes eventType)
		{
			// Looks the component up on every dispatch; with none attached, the event is dropped
			// without notice.
			var dispatcher = animator.GetComponent<AnimatorEventDispatcher>();
			if (dispatcher != null)
			{
				dispatcher.Dispatch(eventType, State);
			}
		}
	}
}
