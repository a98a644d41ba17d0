/*
 * Tracks the phase of a single attack in an AttackAnimationStates field, advanced by dispatcher
 * callbacks for entering and leaving the PreAttack and PostAttack animator states.
 * PlayAttackAnimation sets the phase to PreAttack and plays or fades the animator into PreAttack.
 * The wait coroutines yield Continue until the phase reaches Apply or Finished. Start resets the
 * phase, takes the dispatcher and state controller from the parent CharacterConfigurator and
 * registers the callbacks; OnEnable and OnDisable register and unregister them again.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.VOs;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using React;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill
{
    [ReactExpose("Animation/")]
    public class AttackerAnimator : ReactBehaviour
    {
        /// <summary>
        /// PassedState compares phases with &lt;=, so it relies on the enum's numeric order
        /// following the attack sequence.
        /// </summary>
        private AttackAnimationStates animationState;

        protected AnimatorStateController animatorStateController;
        protected AnimatorEventDispatcher animationEventDispatcher;

        public virtual void PlayAttackAnimation(bool withoutTransition)
        {
            // Set at once so a phase left from an earlier attack, such as Finished, does not let
            // the waits succeed before the animator callbacks arrive.
            animationState = AttackAnimationStates.PreAttack;
            if (withoutTransition)
            {
                animatorStateController.PlayState(HeroAnimationStates.PreAttack);
            }
            else
            {
                animatorStateController.FadeToState(HeroAnimationStates.PreAttack);
            }
        }

        public virtual bool PassedState(AttackAnimationStates state)
        {
            // For example, Apply counts as passed while the phase is Apply or any later value.
            return state <= animationState;
        }

        public virtual IEnumerator<NodeResult> WaitForAttackAnimationToFinish()
        {
            // Apply is only reached when the animator leaves PreAttack, through
            // OnPreAttackAnimationFinished.
            while (!PassedState(AttackAnimationStates.Apply))
            {
                yield return NodeResult.Continue;
            }

            yield return NodeResult.Success;
        }

        public virtual IEnumerator<NodeResult> WaitForPostAttackAnimationToFinish()
        {
            // Finished is only reached when the animator leaves PostAttack.
            while (!PassedState(AttackAnimationStates.Finished))
            {
                yield return NodeResult.Continue;
            }

            yield return NodeResult.Success;
        }

        protected virtual void Start()
        {
            animationState = AttackAnimationStates.None;
            var configurator = gameObject.GetComponentInParent<CharacterConfigurator>();

            if (configurator != null)
            {
                animationEventDispatcher = configurator.AnimatorEventDispatcher;
                animatorStateController = configurator.AnimatorStateController;
            }
            else
            {
                Log.Error(LogCategory.REACT_BEHAVIOUR, 1, $"[AttackerAnimator] The character {name} has no character configurator!");
            }

            // Unity calls OnEnable before Start, when the dispatcher is still null, so the first
            // registration happens here; later re-enables register through OnEnable.
            RegisterListeners();
        }

        protected virtual void OnEnable()
        {
            RegisterListeners();
        }

        protected virtual void OnDisable()
        {
            // Balances OnEnable, so a disabled component gets no phase callbacks and a re-enable
            // does not register the same handlers twice.
            UnregisterListeners();
        }

        private void RegisterListeners()
        {
            if (animationEventDispatcher != null)
            {
                AnimationStateEventListener preAtkAnimListener = animationEventDispatcher.GetEventListener(HeroAnimationStates.PreAttack);
                preAtkAnimListener.RegisterListener(AnimatorEventTypes.StateEntered, OnPreAttackAnimationStarted);
                preAtkAnimListener.RegisterListener(AnimatorEventTypes.StateLeft, OnPreAttackAnimationFinished);

                AnimationStateEventListener postAtkAnimListener = animationEventDispatcher.GetEventListener(HeroAnimationStates.PostAttack);
                postAtkAnimListener.RegisterListener(AnimatorEventTypes.StateEntered, OnPostAttackAnimationStarted);
                postAtkAnimListener.RegisterListener(AnimatorEventTypes.StateLeft, OnPostAttackAnimationFinished);
            }
        }

        private void UnregisterListeners()
        {
            if (animationEventDispatcher != null)
            {
                AnimationStateEventListener preAtkAnimListener = animationEventDispatcher.GetEventListener(HeroAnimationStates.PreAttack);
                preAtkAnimListener.UnregisterListener(AnimatorEventTypes.StateEntered, OnPreAttackAnimationStarted);
                preAtkAnimListener.UnregisterListener(AnimatorEventTypes.StateLeft, OnPreAttackAnimationFinished);

                AnimationStateEventListener postAtkAnimListener = animationEventDispatcher.GetEventListener(HeroAnimationStates.PostAttack);
                postAtkAnimListener.UnregisterListener(AnimatorEventTypes.StateEntered, OnPostAttackAnimationStarted);
                postAtkAnimListener.UnregisterListener(AnimatorEventTypes.StateLeft, OnPostAttackAnimationFinished);
            }
        }

        private void OnPreAttackAnimationStarted()
        {
            animationState = AttackAnimationStates.PreAttack;
        }

        private void OnPreAttackAnimationFinished()
        {
            // Leaving PreAttack moves the phase to Apply, which ends
            // WaitForAttackAnimationToFinish.
            animationState = AttackAnimationStates.Apply;
        }

        private void OnPostAttackAnimationStarted()
        {
            animationState = AttackAnimationStates.PostAttack;
        }

        private void OnPostAttackAnimationFinished()
        {
            // Leaving PostAttack moves the phase to Finished, which ends
            // WaitForPostAttackAnimationToFinish.
            animationState = AttackAnimationStates.Finished;
        }
    }
}
