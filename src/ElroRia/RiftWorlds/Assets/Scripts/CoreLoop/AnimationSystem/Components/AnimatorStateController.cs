/*
 * Drives hero animation states, and the bool parameters that go with them, on an Animator given to
 * Initialize. PlayState jumps and FadeToState cross-fades; both resolve the state through
 * HeroAnimationStateHash and skip requests for the state they last recorded. The attack-loop and
 * movement methods set parameters, and the attack-loop ones do so before a transition.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Components
{
    public class AnimatorStateController : MonoBehaviour
    {
        /// <summary>
        /// CrossFade reads this as a fraction of the current state's length, so 0.04 means 4
        /// percent of it.
        /// </summary>
        private const float AnimationTransitionTime = 0.04f;

        private Animator animator;
        private HeroAnimationStates currentState = HeroAnimationStates.Idle;

        public void Initialize(Animator anim)
        {
            animator = anim;
            // Starting from Idle means an immediate PlayState(Idle) or FadeToState(Idle) does
            // nothing.
            currentState = HeroAnimationStates.Idle;
        }

        public void PlayState(HeroAnimationStates state)
        {
            if (currentState == state)
                return;

            Log.Info(LogCategory.ANIMATION, 7, "PlayAnimation " + state + "Animator:  " + animator.name);
            PlayState(HeroAnimationStateHash.HashForState(state));

            UpdateAnimatorParams(state);
            currentState = state;
        }

        public void FadeToState(HeroAnimationStates state)
        {
            if (currentState == state)
                return;

            Log.Info(LogCategory.ANIMATION, 7, "FadeAnimation " + state + "Animator:  " + animator.name);
            FadeToState(HeroAnimationStateHash.HashForState(state), AnimationTransitionTime);

            UpdateAnimatorParams(state);
            currentState = state;
        }

        private void PlayState(int stateNameHash)
        {
            animator.Play(stateNameHash, 0);
        }

        private void FadeToState(int stateNameHash, float transitionDuration)
        {
            animator.CrossFade(stateNameHash, transitionDuration);
        }

        private void UpdateAnimatorParams(HeroAnimationStates state)
        {
            // Exactly one of these three bools is true for Move, Stun or Idle, and all three are
            // false for any other state. For example, Stun gives Moving false, Stunned true and
            // LoopIdle false.
            animator.SetBool(HeroAnimatorParameters.MovingBool, state == HeroAnimationStates.Move);
            animator.SetBool(HeroAnimatorParameters.StunnedBool, state == HeroAnimationStates.Stun);
            animator.SetBool(HeroAnimatorParameters.LoopIdleBool, state == HeroAnimationStates.Idle);
        }

        public void StartAttackLoop(bool withoutTransition)
        {
            // The loop flag is set before the transition. If PreAttack is already the recorded
            // state, only the flag changes.
            animator.SetBool(HeroAnimatorParameters.LoopedAttackBool, true);

            if (withoutTransition)
                PlayState(HeroAnimationStates.PreAttack);
            else
                FadeToState(HeroAnimationStates.PreAttack);
        }

        public void EndAttackLoop()
        {
            animator.SetBool(HeroAnimatorParameters.LoopedAttackBool, false);
            FadeToState(HeroAnimationStates.PostAttack);
        }

        public void EnableAttackLoopIdle(bool isEnabled)
        {
            // This method and StopMovement only set parameters and leave currentState alone, so a
            // later request for the recorded state is still skipped.
            animator.SetBool(HeroAnimatorParameters.LoopIdleBool, isEnabled);
        }

        public void StopMovement()
        {
            animator.SetBool(HeroAnimatorParameters.MovingBool, false);
        }
    }
}
