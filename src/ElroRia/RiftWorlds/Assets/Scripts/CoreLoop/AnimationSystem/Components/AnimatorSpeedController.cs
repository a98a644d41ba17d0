/*
 * Sets speed values on an Animator handed over by Initialize, which must be called first because
 * every other method uses that reference.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;

using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Components
{
    public class AnimatorSpeedController : MonoBehaviour
    {
        private Animator animator;

        public void Initialize(Animator animator)
        {
            this.animator = animator;
        }

        public void SetMoveSpeed(float moveSpeed)
        {
            // These float parameters affect only the animator states that read them.
            animator.SetFloat(HeroAnimatorParameters.MoveSpeedFloat, moveSpeed);
        }

        public void SetAttackSpeed(float speedModifier)
        {
            animator.SetFloat(HeroAnimatorParameters.AttackSpeedFloat, speedModifier);
        }

        /// <summary>
        /// Unlike the parameters, this scales the whole animator; calling it with no argument
        /// restores normal speed 1.
        /// </summary>
        public void SetAnimatorSpeed(float speed = 1f)
        {
            animator.speed = speed;
        }

        public float GetAnimatorSpeed()
        {
            return animator.speed;
        }
    }
}
