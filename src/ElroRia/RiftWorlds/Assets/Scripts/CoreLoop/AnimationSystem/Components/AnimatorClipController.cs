/*
 * Lets a hero swap animation clips at runtime by routing its Animator through an
 * AnimatorOverrideController built from whatever controller the Animator had at setup. Awake or
 * the Animator setter calls SetupAnimator, which records the original controller and builds the
 * override. ApplyAnimationSet and OverrideAnimations write substitutes into that override, and
 * ResetClips switches back to the original. Every controller swap goes through
 * ApplyRuntimeController, which restores the playing state and raises OnAnimatorReinitialized.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.VOs;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Components
{
    public class AnimatorClipController : MonoBehaviour
    {
        [SerializeField]
        private Animator animator;

        /// <summary>
        /// The controller found on the Animator at setup; ResetClips reinstates it.
        /// </summary>
        private RuntimeAnimatorController originalController;
        /// <summary>
        /// Reused for every override, so clips written by one animation set stay until a later
        /// substitute for the same clip name replaces them, even across ResetClips.
        /// </summary>
        private AnimatorOverrideController overrideController;

        public event Action OnAnimatorReinitialized;

        public Animator Animator
        {
            get { return animator; }
            set
            {
                // Null is ignored and keeps the current animator. Outside play mode only the field
                // is set, because SetupAnimator would swap controllers and replay states.
                if (value == animator)
                    return;

                if (value != null)
                {
                    if (Application.isPlaying)
                        SetupAnimator(value);
                    else
                        animator = value;
                }
            }
        }

        public int CurrentAnimationSetHash
        {
            get;
            private set;
        }

        public void ResetClips()
        {
            if (animator != null)
            {
                AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);
                ApplyRuntimeController(originalController, stateInfo);
                // Clearing the hash lets the next ApplyAnimationSet apply any set again, including
                // the one that was active.
                CurrentAnimationSetHash = 0;
            }
        }

        public void ApplyAnimationSet(AnimationSetVO animationSet)
        {
            // Sets are compared by the hash of their name, so applying the same set twice in a row
            // does nothing the second time, even if its clips have changed.
            int hash = Animator.StringToHash(animationSet.Name);
            if (hash == CurrentAnimationSetHash)
                return;

            CurrentAnimationSetHash = hash;
            OverrideAnimations(animationSet.Clips);
            // Assigning a runtime controller resets parameter values, so the set's parameters are
            // applied after the swap.
            animator.SetParameters(animationSet.Parameters);
        }

        public void OverrideAnimations(IList<AnimationClipSubstituteVO> substitutes)
        {
            if (animator == null)
                return;

            // The state is captured before the swap, which would otherwise restart the animator
            // from its default state.
            AnimatorStateInfo stateInfo = animator.GetCurrentAnimatorStateInfo(0);

            for (int i = 0; i < substitutes.Count; ++i)
            {
                AnimationClipSubstituteVO substitute = substitutes[i];
                // Keyed by the original clip name. For example, an entry whose OriginalClipName is
                // "Attack" makes every state using the "Attack" clip play substitute.Clip.
                overrideController[substitute.OriginalClipName] = substitute.Clip;
            }

            ApplyRuntimeController(overrideController, stateInfo);
        }

        public float GetAnimationLength(string clipName)
        {
            // Reads the override's current mapping, so the length reflects any substitute. A name
            // with no clip yields 0.
            AnimationClip animClip = overrideController[clipName];
            return animClip != null ? animClip.length : 0.0f;
        }

        private void Awake()
        {
            if (animator == null)
            {
                animator = GetComponentInChildren<Animator>();
            }

            if (animator != null)
            {
                SetupAnimator(animator);
            }
            else
            {
                // Without an animator the component disables itself, since every other method
                // needs one.
                Debug.LogError(string.Format("[AnimatorClipReplacer] {0}: No animator found!", name), gameObject);
                enabled = false;
            }
        }

        private void SetupAnimator(Animator newAnimator)
        {
            animator = newAnimator;

            originalController = newAnimator.runtimeAnimatorController;
            overrideController = new AnimatorOverrideController();

            // If the Animator already runs an override controller, its base controller and clip
            // pairs are copied into a fresh override. This avoids nesting one override inside
            // another, and the new override starts with the same substitutions.
            AnimatorOverrideController existingController = originalController as AnimatorOverrideController;
            if (existingController != null)
            {
                overrideController.runtimeAnimatorController = existingController.runtimeAnimatorController;
                
                foreach (var clipPair in existingController.clips)
                {
                    overrideController[clipPair.originalClip] = clipPair.overrideClip;
                }
            }
            else
            {
                overrideController.runtimeAnimatorController = originalController;
            }

            // Apply override again to fake crossFade when setting new animator
            ApplyRuntimeController(overrideController, animator.GetCurrentAnimatorStateInfo(0));
        }

        private void ApplyRuntimeController(RuntimeAnimatorController controller, AnimatorStateInfo targetState)
        {
            // Assigning a controller resets the animator. The zero-length Update lets it rebind
            // before Play resumes the saved state on layer 0 at the same normalized time; for
            // example, 0.5 resumes halfway through that state.
            animator.runtimeAnimatorController = controller;

            animator.Update(0.0f);
            animator.Play(targetState.shortNameHash, 0, targetState.normalizedTime);

            // Raised after every controller swap so other components can react to the reset
            // animator.
            if (OnAnimatorReinitialized != null)
                OnAnimatorReinitialized();
        }
    }
}
