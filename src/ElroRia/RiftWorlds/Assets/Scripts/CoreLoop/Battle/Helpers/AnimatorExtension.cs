using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.VOs;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers
{
    public static class AnimatorExtension
    {
        /// <summary>
        /// Returns a clip length in seconds, looked up by name. It returns 0 for a missing clip,
        /// so callers cannot tell this apart from a zero-length clip.
        /// </summary>
        public static float GetAnimationLength(this Animator animator, string animationName)
        {
            AnimatorOverrideController animatorOverrideController = animator.runtimeAnimatorController as AnimatorOverrideController;

            // animator has an override controller loaded (i.e. using alternative clips)
            if (animatorOverrideController != null)
            {
                for (int i = 0; i < animatorOverrideController.clips.Length; ++i)
                {
                    // With an override controller the match is on the original clip name, but the
                    // returned length comes from the override clip, or from the original clip when
                    // it is not overridden.
                    if (animatorOverrideController.clips[i].originalClip.name == animationName)
                    {
                        if (animatorOverrideController.clips[i].overrideClip == null)
                        {
                            return animatorOverrideController.clips[i].originalClip.length;
                        }

                        return animatorOverrideController.clips[i].overrideClip.length;
                    }
                }
            }
            else
            {
                //animator has normal controller, then search its clips
                AnimationClip[] clips = animator.runtimeAnimatorController.animationClips;
                for (int i = 0; i < clips.Length; ++i)
                {
                    if (clips[i].name == animationName)
                    {
                        return clips[i].length;
                    }
                }
            }

            // animation not found in any clips
            return 0;
        }

        public static void SetParameter(this Animator animator, AnimationParameterVO data)
        {
            // A missing parameter is logged as an error and skipped, and the other parameters are
            // still applied by SetParameters.
            if (!animator.ContainsParameter(data.Name))
            {
                Log.Error(LogCategory.AnimationSystem, 1,
                    string.Format("[Animator] Setting parameter '{0}' failed because the parameter does not exist!", data.Name));
                return;
            }

            switch (data.Type)
            {
                case AnimatorControllerParameterType.Trigger:
                    animator.SetTrigger(data.Name);
                    break;

                case AnimatorControllerParameterType.Bool:
                    // Value is a float, so any nonzero value counts as true, e.g. 0.5 gives true.
                    animator.SetBool(data.Name, data.Value != 0);
                    break;

                case AnimatorControllerParameterType.Float:
                    animator.SetFloat(data.Name, data.Value);
                    break;

                case AnimatorControllerParameterType.Int:
                    // The cast truncates toward zero, e.g. 2.9 gives 2 and -1.7 gives -1.
                    animator.SetInteger(data.Name, (int) data.Value);
                    break;
            }
        }

        /// <summary>
        /// Applied in list order, so for a repeated bool, float or int name the later entry wins.
        /// </summary>
        public static void SetParameters(this Animator animator, System.Collections.Generic.IList<AnimationParameterVO> parameters)
        {
            for (var i = 0; i < parameters.Count; ++i)
            {
                animator.SetParameter(parameters[i]);
            }
        }
    }
}
