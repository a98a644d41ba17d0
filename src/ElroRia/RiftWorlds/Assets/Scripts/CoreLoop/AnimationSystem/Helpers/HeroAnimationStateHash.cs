/*
 * Caches the animator hash of each HeroAnimationStates member's name once, so every state must
 * share its name with an animator state. For example, Idle maps to Animator.StringToHash("Idle").
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers
{
    public static class HeroAnimationStateHash
    {
        private static readonly Dictionary<byte, int> hashStates;

        static HeroAnimationStateHash()
        {
            hashStates = new Dictionary<byte, int>();

            foreach (HeroAnimationStates state in Enum.GetValues(typeof(HeroAnimationStates)))
            {
                // Keys are the value cast to byte, so members whose values differ by a multiple of
                // 256 share a key and the later one overwrites it.
                hashStates[(byte)state] = Animator.StringToHash(state.ToString());
            }
        }

        public static int HashForState(HeroAnimationStates state)
        {
            return hashStates[(byte)state];
        }
    }
}
