/*
 * Extension methods that check whether an Animator declares a parameter. The string overload
 * hashes the name with Animator.StringToHash and defers to the hash overload.
 */
namespace Assets
{
    using UnityEngine;

    public static class AnimatorExtensions
    {
        public static bool ContainsParameter(this Animator animator, string name)
        {
           return animator.ContainsParameter(Animator.StringToHash(name));
        }

        public static bool ContainsParameter(this Animator animator, int parameterNameHash)
        {
            // Linear scan that stops at the first match; an Animator with no parameters returns
            // false.
            for (int i = 0; i < animator.parameters.Length; i++)
            {
                if (animator.parameters[i].nameHash == parameterNameHash)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
