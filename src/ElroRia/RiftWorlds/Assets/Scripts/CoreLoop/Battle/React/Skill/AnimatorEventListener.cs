/*
 * In Start, finds the CharacterConfigurator among its parents and subscribes to its
 * AnimatorEventDispatcher's state changes. Each change is stored in animationState and re-sent as
 * an AnimationStateChangedEvent tagged with the hero's id. React nodes can then poll IsInState or
 * WaitForState, or handle the event, which is filtered by owner through UseEvent. If no
 * configurator is found, an error is logged and the state never changes.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill
{
    [ReactExpose("Animation/")]
    public class AnimatorEventListener : ReactBehaviour
    {
        [SerializeField]
        private HeroAnimationStates animationState;

        protected AnimatorEventDispatcher animationEventDispatcher;

        public HeroAnimationStates AnimationState => animationState;

        protected virtual void Start()
        {
            var configurator = gameObject.GetComponentInParent<CharacterConfigurator>();

            if (configurator != null)
            {
                animationEventDispatcher = configurator.AnimatorEventDispatcher;
                animationEventDispatcher.OnAnimationStateChanged += OnStateChanged;
            }
            else
            {
                Log.Error(LogCategory.REACT_BEHAVIOUR, 1, $"[AttackerAnimator] The character {name} has no character configurator!");
            }
        }

        /// <summary>
        /// Checks the stored field each step, so it only finishes once OnStateChanged has recorded
        /// the requested state; it yields Waiting until then.
        /// </summary>
        public IEnumerator<NodeResult> WaitForState(HeroAnimationStates state)
        {
            while (state != AnimationState)
            {
                yield return NodeResult.Waiting;
            }

            yield return NodeResult.Success;
        }

        public bool IsInState(HeroAnimationStates state)
        {
            return state == AnimationState;
        }

        public NodeResult OnAnimationStateChanged(AnimationStateChangedEvent ev)
        {
            return UseEvent(ev.OwnerId);
        }

        public NodeResult OnAnimationStateEntered(AnimationStateChangedEvent ev, HeroAnimationStates desiredState)
        {
            // Events for any other state keep the node waiting, even when they belong to this
            // hero.
            return desiredState == ev.State
                       ? OnAnimationStateChanged(ev)
                       : NodeResult.Waiting;
        }

        private void OnStateChanged(HeroAnimationStates newState)
        {
            // Stored before sending, so handlers of the event that read AnimationState already see
            // the new value.
            animationState = newState;
            ReactEvent.Send(new AnimationStateChangedEvent
            {
                OwnerId = Hero.InGameId,
                State = newState
            });
        }
    }
}
