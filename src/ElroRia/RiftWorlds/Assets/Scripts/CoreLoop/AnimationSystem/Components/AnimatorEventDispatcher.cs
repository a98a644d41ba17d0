/*
 * Receives animator events tagged with a hero animation state and fans them out to one
 * AnimationStateEventListener per state, while recording the most recently entered state.
 * Listeners are created on first request, so code can subscribe to a state before any event for it
 * arrives. Dispatch reuses the same listener instance for that state.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.VOs;

using UnityEngine;

using System;
using System.Collections.Generic;


namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Components
{
    public class AnimatorEventDispatcher : MonoBehaviour
    {
        [SerializeField]
        private HeroAnimationStates currentAnimatorState;

        /// <summary>
        /// Created lazily in GetEventListener; it holds at most one listener per state.
        /// </summary>
        private Dictionary<HeroAnimationStates, AnimationStateEventListener> listeners;

        public event Action<HeroAnimationStates> OnAnimationStateChanged;

        public HeroAnimationStates CurrentAnimatorState
        {
            get
            {
                return currentAnimatorState;
            }
        }

        public void Dispatch(AnimatorEventTypes eventType, HeroAnimationStates state)
        {
            // Only StateEntered changes the recorded state. It is updated, and
            // OnAnimationStateChanged raised, before the listener is notified, so listener
            // handlers already see the new state as current.
            if (eventType == AnimatorEventTypes.StateEntered)
                UpdateAnimationState(state);

            GetEventListener(state).Dispatch(eventType);
        }

        public AnimationStateEventListener GetEventListener(HeroAnimationStates state)
        {
            if (listeners == null)
            {
                listeners = new Dictionary<HeroAnimationStates, AnimationStateEventListener>();
            }

            AnimationStateEventListener result;
            if (!listeners.TryGetValue(state, out result))
            {
                result = new AnimationStateEventListener(state);
                listeners.Add(state, result);
            }

            return result;
        }

        private void UpdateAnimationState(HeroAnimationStates state)
        {
            currentAnimatorState = state;

            if (OnAnimationStateChanged != null)
                OnAnimationStateChanged(state);
        }
    }
}
